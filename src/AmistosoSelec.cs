using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two-step team picker. turno_seleccion is 0 while choosing the player's team, 1 while choosing
/// the rival, and 2 once both are set. Buttons only store a pending code; Update applies it.
/// </summary>
public class AmistosoSelec : MonoBehaviour {

	//elementos
	public Text titulo_accion; //texto acción
	public Image player_team; //bandera de player
	public Text nombre_pais_player; //nombre pais de player
	public Image cpu_team; //bandera de cpu
	public Text nombre_pais_cpu; //nombre país cpu
	public GameObject btn_reelegir_cpu; //btn reelegir cpu
	public GameObject btn_reelegir_player; //btn reelegir player
	public GameObject boton_listo; //botón listo

	//controladores
	public int turno_seleccion; //controla si es la selección de player o cpu
	/// <summary>
	/// 0 means no pick is pending. Codes 1 to 16 follow the order of the flag sprites below. Update
	/// ignores any other value, so it stays pending.
	/// </summary>
	public int codigo_pais_elegido; //código del pais elegido (de cada ventana)

	public GlobalManager global_manager; //Global manager (todas las variables necesarias)


	//banderas de cada país
	public Sprite argentina_band;
	public Sprite bolivia_band;
	public Sprite brazil_band;
	public Sprite chile_band;
	public Sprite colombia_band;
	public Sprite costarica_band;
	public Sprite ecuador_band;	
	public Sprite haiti_band;	
	public Sprite jamaica_band;	
	public Sprite mexico_band;	
	public Sprite panama_band;	
	public Sprite paraguay_band;	
	public Sprite peru_band;	
	public Sprite uruguay_band;	
	public Sprite usa_band;	
	public Sprite venezuela_band;	
	public Sprite bandera_anonima;

	
	// Use this for initialization
	void Start () {
		//Se busca e inicializa el GlobalManager
		global_manager = GameObject.FindGameObjectWithTag ("GlobalManager").GetComponent<GlobalManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		//botones reelegir players
		if(turno_seleccion == 0){
			// Button visibility is worked out before the pending pick is applied further down.
			// That is why it lags a pick by one frame. With nothing pending on turn 0 there is
			// nothing to undo.
			if(codigo_pais_elegido == 0){
				btn_reelegir_player.SetActive(false);
				btn_reelegir_cpu.SetActive(false);
			}
			else {
				// This only lasts one frame, because the same Update applies the pick and moves to
				// turn 1.
				btn_reelegir_player.SetActive(true);
				btn_reelegir_cpu.SetActive(false);
			}
		}

		// No branch here handles turn 2. The buttons keep the state set on the frame the rival
		// pick was pending: the rival re-pick is shown and the player re-pick is hidden.
		if(turno_seleccion == 1){
			if(codigo_pais_elegido == 0){
				btn_reelegir_player.SetActive(true);
				btn_reelegir_cpu.SetActive(false);
			}
			else {
				// Once the rival pick is applied this frame, this state stays visible through turn
				// 2.
				btn_reelegir_player.SetActive(false);
				btn_reelegir_cpu.SetActive(true);
			}
		}



		//boton ir
		if(turno_seleccion == 2){
			// The start button is shown only after both teams are chosen.
			boton_listo.SetActive(true);
		} else {
			boton_listo.SetActive(false);
		}

//pantalla_seleccion
		if(global_manager){ //verifica que global manager exista
		
		
			//SELECCION PLAYER
			if(turno_seleccion == 0){
			//cambiar texto accion
			titulo_accion.text = "Selecciona a tu equipo";
			
			//argentina
			if(codigo_pais_elegido == 1){
				// Every country block does the same steps: set the sprite, store the code, set the
				// name, clear the pending pick, and advance the turn.
				player_team.sprite = argentina_band; //cambiar bandera
				// The stored code is the same number the country button sends. 0 means no team
				// chosen (see Reelegir).
				global_manager.cod_equipo_player = 1; //guardar codigo pais seleccionado
				nombre_pais_player.text = "ARGENTINA"; //cambiar texto
				// The pick must be cleared before advancing. Once turno_seleccion becomes 1, the
				// rival block below runs in this same frame and would otherwise reuse this code as
				// the rival.
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//bolivia
			if(codigo_pais_elegido == 2){
				player_team.sprite = bolivia_band; //cambiar bandera
				global_manager.cod_equipo_player = 2; //guardar codigo pais seleccionado
				nombre_pais_player.text = "BOLIVIA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//brazil
			if(codigo_pais_elegido == 3){
				player_team.sprite = brazil_band; //cambiar bandera
				global_manager.cod_equipo_player = 3; //guardar codigo pais seleccionado
				nombre_pais_player.text = "BRAZIL"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//chile
			if(codigo_pais_elegido == 4){
				player_team.sprite = chile_band; //cambiar bandera
				global_manager.cod_equipo_player = 4; //guardar codigo pais seleccionado
				nombre_pais_player.text = "CHILE"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//colombia
			if(codigo_pais_elegido == 5){
				player_team.sprite = colombia_band; //cambiar bandera
				global_manager.cod_equipo_player = 5; //guardar codigo pais seleccionado
				nombre_pais_player.text = "COLOMBIA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//costarica
			if(codigo_pais_elegido == 6){
				player_team.sprite = costarica_band; //cambiar bandera
				global_manager.cod_equipo_player = 6; //guardar codigo pais seleccionado
				nombre_pais_player.text = "COSTA RICA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//ecuador
			if(codigo_pais_elegido == 7){
				player_team.sprite = ecuador_band; //cambiar bandera
				global_manager.cod_equipo_player = 7; //guardar codigo pais seleccionado
				nombre_pais_player.text = "ECUADOR"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//haiti
			if(codigo_pais_elegido == 8){
				player_team.sprite = haiti_band; //cambiar bandera
				global_manager.cod_equipo_player = 8; //guardar codigo pais seleccionado
				nombre_pais_player.text = "HAITI"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//jamaica
			if(codigo_pais_elegido == 9){
				player_team.sprite = jamaica_band; //cambiar bandera
				global_manager.cod_equipo_player = 9; //guardar codigo pais seleccionado
				nombre_pais_player.text = "JAMAICA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//mexico
			if(codigo_pais_elegido == 10){
				player_team.sprite = mexico_band; //cambiar bandera
				global_manager.cod_equipo_player = 10; //guardar codigo pais seleccionado
				nombre_pais_player.text = "MEXICO"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//panama
			if(codigo_pais_elegido == 11){
				player_team.sprite = panama_band; //cambiar bandera
				global_manager.cod_equipo_player = 11; //guardar codigo pais seleccionado
				nombre_pais_player.text = "PANAMA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//paraguay
			if(codigo_pais_elegido == 12){
				player_team.sprite = paraguay_band; //cambiar bandera
				global_manager.cod_equipo_player = 12; //guardar codigo pais seleccionado
				nombre_pais_player.text = "PARAGUAY"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//peru
			if(codigo_pais_elegido == 13){
				player_team.sprite = peru_band; //cambiar bandera
				global_manager.cod_equipo_player = 13; //guardar codigo pais seleccionado
				nombre_pais_player.text = "PERU"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//uruguay
			if(codigo_pais_elegido == 14){
				player_team.sprite = uruguay_band; //cambiar bandera
				global_manager.cod_equipo_player = 14; //guardar codigo pais seleccionado
				nombre_pais_player.text = "URUGUAY"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//usa
			if(codigo_pais_elegido == 15){
				player_team.sprite = usa_band; //cambiar bandera
				global_manager.cod_equipo_player = 15; //guardar codigo pais seleccionado
				nombre_pais_player.text = "USA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//venezuela
			if(codigo_pais_elegido == 16){
				player_team.sprite = venezuela_band; //cambiar bandera
				global_manager.cod_equipo_player = 16; //guardar codigo pais seleccionado
				nombre_pais_player.text = "VENEZUELA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			
			
			}
			
			//SELECCION CPU
			
			if(turno_seleccion == 1){
			//cambiar texto accion
			titulo_accion.text = "Selecciona a tu rival";

			//argentina
			if(codigo_pais_elegido == 1){
				cpu_team.sprite = argentina_band; //cambiar bandera
				// Nothing here stops the rival from being the same country as the player's team.
				global_manager.cod_rival_actual = 1; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "ARGENTINA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				// Reaching turn 2 makes InsercionPais ignore further picks and shows the start
				// button on the next frame.
				turno_seleccion++; //siguiente turno
			}
			//bolivia
			if(codigo_pais_elegido == 2){
				cpu_team.sprite = bolivia_band; //cambiar bandera
				global_manager.cod_rival_actual = 2; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "BOLIVIA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//brazil
			if(codigo_pais_elegido == 3){
				cpu_team.sprite = brazil_band; //cambiar bandera
				global_manager.cod_rival_actual = 3; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "BRAZIL"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//chile
			if(codigo_pais_elegido == 4){
				cpu_team.sprite = chile_band; //cambiar bandera
				global_manager.cod_rival_actual = 4; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "CHILE"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//colombia
			if(codigo_pais_elegido == 5){
				cpu_team.sprite = colombia_band; //cambiar bandera
				global_manager.cod_rival_actual = 5; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "COLOMBIA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//costarica
			if(codigo_pais_elegido == 6){
				cpu_team.sprite = costarica_band; //cambiar bandera
				global_manager.cod_rival_actual = 6; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "COSTA RICA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//ecuador
			if(codigo_pais_elegido == 7){
				cpu_team.sprite = ecuador_band; //cambiar bandera
				global_manager.cod_rival_actual = 7; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "ECUADOR"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//haiti
			if(codigo_pais_elegido == 8){
				cpu_team.sprite = haiti_band; //cambiar bandera
				global_manager.cod_rival_actual = 8; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "HAITI"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//jamaica
			if(codigo_pais_elegido == 9){
				cpu_team.sprite = jamaica_band; //cambiar bandera
				global_manager.cod_rival_actual = 9; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "JAMAICA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//mexico
			if(codigo_pais_elegido == 10){
				cpu_team.sprite = mexico_band; //cambiar bandera
				global_manager.cod_rival_actual = 10; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "MEXICO"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//panama
			if(codigo_pais_elegido == 11){
				cpu_team.sprite = panama_band; //cambiar bandera
				global_manager.cod_rival_actual = 11; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "PANAMA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//paraguay
			if(codigo_pais_elegido == 12){
				cpu_team.sprite = paraguay_band; //cambiar bandera
				global_manager.cod_rival_actual = 12; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "PARAGUAY"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//peru
			if(codigo_pais_elegido == 13){
				cpu_team.sprite = peru_band; //cambiar bandera
				global_manager.cod_rival_actual = 13; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "PERU"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//uruguay
			if(codigo_pais_elegido == 14){
				cpu_team.sprite = uruguay_band; //cambiar bandera
				global_manager.cod_rival_actual = 14; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "URUGUAY"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//usa
			if(codigo_pais_elegido == 15){
				cpu_team.sprite = usa_band; //cambiar bandera
				global_manager.cod_rival_actual = 15; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "USA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			//venezuela
			if(codigo_pais_elegido == 16){
				cpu_team.sprite = venezuela_band; //cambiar bandera
				global_manager.cod_rival_actual = 16; //guardar codigo pais seleccionado
				nombre_pais_cpu.text = "VENEZUELA"; //cambiar texto
				codigo_pais_elegido = 0; //regresar variable
				turno_seleccion++; //siguiente turno
			}
			
			
			}
			
			
			
		}

		//Back Android
		if(Input.GetKey(KeyCode.Escape)){
			// GetKey is true on every frame Escape is held, so this can run again until the scene
			// load takes effect.
			RegresarMainMenu();
		}
	}

	//botones de insercion de país
	public void InsercionPais(int codigo_pais){
		// Picks are refused once both teams are set. The code is only stored here, and the next
		// Update applies it.
		if(turno_seleccion < 2){
			codigo_pais_elegido = codigo_pais;
			global_manager.sonido_btn.Play();
		}
	}

	//botones reelegir seleccion
	public void Reelegir(){
		// On turn 0 there is nothing to undo. Going from 2 to 1 clears the rival. Going from 1 to
		// 0 clears the player's team, and the rival is already empty at that point.
		if(turno_seleccion > 0){
			turno_seleccion --;
			//regresar a player (si era cpu)
			if(turno_seleccion == 0){
				player_team.sprite = bandera_anonima;
				nombre_pais_player.text = "PLAYER";
				// 0 marks the team as unchosen, which matches the placeholder flag and name.
				global_manager.cod_equipo_player = 0;
				//audio
				global_manager.sonido_btn.Play();
			}

			//regresar a cpu
			if(turno_seleccion == 1){
				cpu_team.sprite = bandera_anonima;
				nombre_pais_cpu.text = "CPU";
				global_manager.cod_rival_actual = 0;
				//audio
				global_manager.sonido_btn.Play();
			}
		}
	}

	/// <summary>
	/// Both codes are zeroed so the GlobalManager holds no selection after leaving this screen.
	/// </summary>
	public void RegresarMainMenu(){
		//regresar codigo de pais
		global_manager.cod_equipo_player = 0;
		global_manager.cod_rival_actual = 0;
		//audio
		global_manager.sonido_btn.Play();
		// The scene is loaded by name, so a scene called MainMenu must be in the build.
		Application.LoadLevel("MainMenu");
	}

	//Boton LISTO
	public void AmistosoListo(){
		//audio
		if(global_manager){
			// The null check only guards the sound. The scene loads either way, and the current
			// turn is not checked here.
			global_manager.sonido_btn.Play();
		}
		
		//cambia de nivel
		Application.LoadLevel("Cancha");
	}

}
