/*
 * Runs one penalty kick in the shootout scene and then hands control to the next scene. Start
 * links the persistent GlobalManager, spawns the kicker and caches the tagged actors. Update
 * copies scores, flags and whose turn it is from GlobalManager, counts down to the shot, then
 * calls IniciarPenal every frame. IniciarPenal plays the ball and keeper animations from the two
 * chosen directions. After four seconds it updates the goal count and calls CambiarTurno, which
 * spends one of the kicker's remaining shots and picks the next scene. The pause, resume and
 * return-to-menu handlers toggle Time.timeScale and the cached actors.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	public GlobalManager global_manager;

	/// <summary>
	/// Seconds on the on-screen countdown. It starts at 6, is set back to 6 while a shot plays, and
	/// is shown truncated, so 5.7 displays as 5.
	/// </summary>
	public float contador = 6;
	public GameObject contador_juego;
	public Text text_cont;
	/// <summary>
	/// 1 when the player kicks and the CPU keeps goal, 0 for the reverse. Update overwrites it from
	/// GlobalManager.turno_por_jugar every frame.
	/// </summary>
	public int turno_player = 1;
	public bool iniciar;
	/// <summary>
	/// Direction codes 1 to 6 for both sides. Equal codes mean the keeper guessed the shot and
	/// saved it; different codes mean a goal.
	/// </summary>
	public int accion_player;
	public int accion_cpu;
	public Image reloj_contador;
	public Sprite[] banderas = new Sprite[16];
	/// <summary>
	/// The clock image drains over these 5 seconds while the digits count down from 6. At 5 s
	/// contador is 1, so the ring is empty just as the countdown ends.
	/// </summary>
	private float max_contador_interno = 5;
	private float actual_cont_interno = 5;
	public Animator anim_balon;
	public Animator anim_portero;
	public Animator anim_pateador;
	public Text score_player;
	public Text score_cpu;
	public Image band_player;
	public Image band_cpu;
	/// <summary>
	/// Seconds since the shot began, accumulated in IniciarPenal. It drives the 0.5 s, 1.5 s and 4
	/// s steps and is not reset in this class.
	/// </summary>
	public float timer_to_anim;
	public GameObject patear_balon;
	public GameObject pitido_arbitro;
	public GameObject grito_gol;
	public GameObject grito_ohno;
	public GameObject[] objetos_pausar;
	public GameObject[] pateador;
	public GameObject panel_pausa;
	public SpriteRenderer[] puntos_tiro;
	public Image fondo;
	public Sprite fondo_juego;
	public Sprite fondo_pausa;
	public SpriteRenderer pelota_renderer;
	public GameObject determinante;
	public GameObject[] Pateadores;
	public bool jugador_instanciado;

	void Start () 
		{
		global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
		InstanciarPateador();

		// Cached here because FindGameObjectsWithTag finds only active objects. PauseGame
		// deactivates these, and RegresarJuego needs the saved references to turn them back on.
		objetos_pausar = GameObject.FindGameObjectsWithTag("Actores");
		pateador = GameObject.FindGameObjectsWithTag("Pateador");
		// Taken after InstanciarPateador so the freshly instantiated kicker can be the object found
		// by the "Pateador" tag.
		anim_pateador = GameObject.FindGameObjectWithTag("Pateador").GetComponent<Animator>();
		anim_portero.SetInteger ("CodGol",0);
		anim_balon.SetInteger ("CodGol",0);
		}
	
	void Update () 
		{
		// Once the determinante object is active, a sorting order of -1 draws the ball behind
		// sprites with higher orders.
		if (determinante.activeInHierarchy)
			{
			pelota_renderer.sortingOrder = -1;
			}

		// A player team code of 0 means no match is set up (IrAlInicio writes 0), so nothing here
		// runs until a team is chosen.
		if (global_manager != null && global_manager.cod_equipo_player != 0)
			{
			score_player.text = global_manager.goles_player.ToString();
			score_cpu.text = global_manager.goles_cpu.ToString();
			turno_player = global_manager.turno_por_jugar;
			// Team codes run from 1 to 16, so code - 1 gives flag indices 0 to 15.
			band_player.sprite = banderas[global_manager.cod_equipo_player - 1];
			band_cpu.sprite = banderas[global_manager.cod_rival_actual - 1];
			// Countdown phase. While iniciar is false the referee whistle stays active and both
			// timers fall by the frame time.
			if (iniciar == false)
				{
				actual_cont_interno -= Time.deltaTime;
				pitido_arbitro.SetActive(true);
				contador -= Time.deltaTime;
				text_cont.text = ((int)contador).ToString();
				reloj_contador.fillAmount = (actual_cont_interno/max_contador_interno);
				if (contador <= 0)
					contador = 0;
				if (contador > 1)
					contador_juego.SetActive(true);
				// When the countdown drops below 1, accion_player is set to 5 and iniciar is
				// switched on, so later frames take the else branch.
				if (contador < 1)
					{
					contador_juego.SetActive(false);
					accion_player = 5;
					iniciar = true;
					}
				}
			else
				{
				// At timeScale 0 the game is paused, so the kick animation is not triggered.
				if (Time.timeScale == 1)
					{
					anim_pateador.SetBool("Pateo",true);
					}
				for (int i = 0; i < puntos_tiro.Length; i++)
					{
					puntos_tiro[i].enabled = false;
					}
				// Called every frame after the countdown. It advances its own timer and acts as
				// each threshold is passed.
				IniciarPenal();
				}
			}
		if (Input.GetKeyDown(KeyCode.Escape))
			{
			PauseGame();
			}
		}

	/// <summary>
	/// Plays one shot from the two direction codes and scores it. Example: the player kicks
	/// (turno_player 1) with code 3 and the CPU dives 5. CodGol becomes 1, the ball gets EsquinaDer
	/// and the keeper Abajo, the goal shout appears at 1.5 s, and at 4 s goles_player rises by one
	/// before CambiarTurno.
	/// </summary>
	public void IniciarPenal ()
		{
		timer_to_anim += Time.deltaTime;
		if (accion_player != accion_cpu)
			{
			anim_portero.SetInteger("CodGol",1);
			anim_balon.SetInteger("CodGol",1);
			}
		if (accion_cpu == accion_player)
			{
			anim_portero.SetInteger("CodGol",2);
			anim_balon.SetInteger("CodGol",2);
			}

		// Half a second in, the kick object is enabled.
		if (timer_to_anim >= 0.5f)
			{
			patear_balon.SetActive(true);
			}

		// Player kicking: accion_player picks the ball's path and accion_cpu the keeper's dive.
		// The timeScale check keeps paused frames from setting animations.
		if (turno_player == 1  && Time.timeScale == 1)
			{

			if (accion_player == 1)
				anim_balon.SetBool ("EsquinaIzq",true);
			if (accion_player == 2)
				anim_balon.SetBool ("Arriba",true);
			if (accion_player == 3)
				anim_balon.SetBool ("EsquinaDer",true);
			if (accion_player == 4)
				anim_balon.SetBool ("AbajoDer",true);
			if (accion_player == 5)
				anim_balon.SetBool ("Abajo",true);
			if (accion_player == 6)
				anim_balon.SetBool ("AbajoIzq",true);

			if (accion_cpu == 1)
				anim_portero.SetBool ("EsquinaIz",true);
			if (accion_cpu == 2)
				anim_portero.SetBool ("Arriba",true);
			if (accion_cpu == 3)
				anim_portero.SetBool ("EsquinaDer",true);
			if (accion_cpu == 4)
				anim_portero.SetBool ("AbajoDer",true);
			if (accion_cpu == 5)
				anim_portero.SetBool ("Abajo",true);
			if (accion_cpu == 6)
				anim_portero.SetBool ("AbajoIzq",true);

			// Keeps the countdown at 6 and its display hidden while the shot plays.
			contador = 6;
			contador_juego.SetActive(false);
			if (accion_cpu == accion_player)
				{
				if (timer_to_anim >= 1.5f)
					{
					grito_ohno.SetActive(true);
					}
				// After 4 s a save passes the turn without adding a goal.
				if (timer_to_anim >= 4)
					{
					CambiarTurno();	
					}
				}
			else
				{
				if (timer_to_anim >= 1.5f)
					{
					grito_gol.SetActive(true);
					}
				if (timer_to_anim >= 4)
					{
					global_manager.goles_player++;
					CambiarTurno();
					}
				}
			}
		// CPU kicking: the roles swap, so accion_cpu drives the ball, accion_player drives the
		// keeper, and a goal adds to goles_cpu.
		if (turno_player == 0  && Time.timeScale == 1)
			{
			if (accion_player == 1)
				anim_portero.SetBool ("EsquinaIz",true);
			if (accion_player == 2)
				anim_portero.SetBool ("Arriba",true);
			if (accion_player == 3)
				anim_portero.SetBool ("EsquinaDer",true);
			if (accion_player == 4)
				anim_portero.SetBool ("AbajoDer",true);
			if (accion_player == 5)
				anim_portero.SetBool ("Abajo",true);
			if (accion_player == 6)
				anim_portero.SetBool ("AbajoIzq",true);

			if (accion_cpu == 1)
				anim_balon.SetBool ("EsquinaIzq",true);
			if (accion_cpu == 2)
				anim_balon.SetBool ("Arriba",true);
			if (accion_cpu == 3)
				anim_balon.SetBool ("EsquinaDer",true);
			if (accion_cpu == 4)
				anim_balon.SetBool ("AbajoDer",true);
			if (accion_cpu == 5)
				anim_balon.SetBool ("Abajo",true);
			if (accion_cpu == 6)
				anim_balon.SetBool ("AbajoIzq",true);

			contador = 6;
			contador_juego.SetActive(false);
			if (accion_cpu == accion_player)
				{
				if (timer_to_anim >= 1.5f)
					{
					grito_ohno.SetActive(true);
					}
				if (timer_to_anim >= 4)
					{
					CambiarTurno();	
					}
				}
			else
				{
				if (timer_to_anim >= 1.5f)
					{
					grito_gol.SetActive(true);
					}
				if (timer_to_anim >= 4)
					{
					global_manager.goles_cpu++;
					CambiarTurno();
					}
				}
			}
		}//Termina IniciarPenal

	/// <summary>
	/// While either side has shots left, this spends one shot of the side that just kicked, passes
	/// the turn and loads NivelCambio. With both sides at 0, an unequal score loads the friendly or
	/// cup result scene (cup rounds 1 to 3 versus 4 and up). A tie starts sudden death: the CPU
	/// gets 2 shots and the player 1, then this kick is charged the same way. Example: a tie after
	/// a CPU kick leaves the CPU with 1, the player with 1, and the player to shoot.
	/// </summary>
	public void CambiarTurno ()
		{
		if (global_manager != null)
			{
			if (global_manager.num_opciones_player > 0 || global_manager.num_opciones_cpu > 0)
				{
				if (turno_player == 1)
					{
					global_manager.turno_por_jugar = 0;
					global_manager.num_opciones_player -= 1;
					} 
				if (turno_player == 0)
					{
					global_manager.turno_por_jugar = 1;
					global_manager.num_opciones_cpu -= 1;
					}
				Application.LoadLevel("NivelCambio");
				}
			if (global_manager.num_opciones_player == 0 && global_manager.num_opciones_cpu == 0)
				{
				if (global_manager.goles_player != global_manager.goles_cpu)
					{
					if (global_manager.tipo_juego == 0)
						{
						Application.LoadLevel("GanadorAmistoso");
						}
					if (global_manager.tipo_juego == 1)
						{
						if (global_manager.copa_fecha_num <= 3)
							Application.LoadLevel("GanadorPartidoCopa");
						if (global_manager.copa_fecha_num >= 4)
							Application.LoadLevel("GanadorEliminatoriaCopa");
						}
					}
				if (global_manager.goles_player == global_manager.goles_cpu)
					{
					global_manager.num_opciones_cpu = 2;
					global_manager.num_opciones_player = 1;
					if (turno_player == 1)
						{
						global_manager.turno_por_jugar = 0;
						global_manager.num_opciones_player -= 1;
						} 
					if (turno_player == 0)
						{
						global_manager.turno_por_jugar = 1;
						global_manager.num_opciones_cpu -= 1;
						}
					Application.LoadLevel("NivelCambio");
					}
				}
			}
		}//Termina CambiarTurno

	/// <summary>
	/// Spawns the kicker: the player's team when it shoots, the rival's otherwise, at a fixed
	/// spot. Team codes index Pateadores as code - 1.
	/// </summary>
	private void InstanciarPateador()
		{
		if (global_manager != null)
			{
			if (global_manager.turno_por_jugar == 1 && jugador_instanciado == false)
				{
				Instantiate(Pateadores[global_manager.cod_equipo_player - 1],new Vector3(-2.2f,-4f,0),Quaternion.identity);
				jugador_instanciado = true;
				}
			if (global_manager.turno_por_jugar == 0 && jugador_instanciado == false)
				{
				Instantiate(Pateadores[global_manager.cod_rival_actual - 1],new Vector3(-2.2f,-4f,0),Quaternion.identity);
				jugador_instanciado = true;
				}
			}
		}//Termina InstanciarPateador

	/// <summary>
	/// Sets timeScale to 0. Update still runs, so Escape calls this again, but the countdown timers
	/// stay still because deltaTime is 0.
	/// </summary>
	public void PauseGame()
		{
		Time.timeScale = 0;
		fondo.sprite = fondo_pausa;
		for (int i = 0; i < objetos_pausar.Length; i++)
			{
			objetos_pausar[i].SetActive(false);
			}
		for (int i = 0; i < pateador.Length; i++)
			{
			pateador[i].SetActive(false);
			}
		panel_pausa.SetActive(true);
		global_manager.sonido_btn.Play();
		
		}

	/// <summary>
	/// Undoes PauseGame step by step and restores normal time.
	/// </summary>
	public void RegresarJuego()
		{
		Time.timeScale = 1;
		fondo.sprite = fondo_juego;
		for (int i = 0; i < objetos_pausar.Length; i++)
			{
			objetos_pausar[i].SetActive(true);
			}
		for (int i = 0; i < pateador.Length; i++)
			{
			pateador[i].SetActive(true);
			}
		panel_pausa.SetActive(false);
		global_manager.sonido_btn.Play();
		}

	/// <summary>
	/// Resets the match state in GlobalManager to its starting values (5 shots each, player to
	/// kick). timeScale is restored first because it is global and a paused value would carry into
	/// the menu scene.
	/// </summary>
	public void IrAlInicio()
		{
		Time.timeScale = 1;
		global_manager.tipo_juego = 0;
		global_manager.equipo_actual = string.Empty;
		global_manager.cod_equipo_player = 0;
		global_manager.rival_actual = string.Empty;
		global_manager.cod_rival_actual = 0;
		global_manager.goles_player = 0;
		global_manager.goles_cpu = 0;
		global_manager.num_opciones_player = 5;
		global_manager.num_opciones_cpu = 5;
		global_manager.turno_por_jugar = 1;
		global_manager.sonido_btn.Play();
		Application.LoadLevel("MainMenu");
		}
	}//Termina clase
