/*
 * Team picker for a new cup. Country buttons pass a code from 1 to 16 to CodigoPais, and Update
 * then shows that code's flag and name and reveals the play and re-pick buttons. Reelegir clears
 * the pick. MandarCopa copies the code and the displayed name into GlobalManager and opens the
 * group table.
 */
using UnityEngine;
using UnityEngine.UI;

public class CopaSelec : MonoBehaviour 
{

	public GlobalManager global_manager;
	public Image band_player;
	public Text equipo_player;
	/// <summary>
	/// 0 means nothing is picked; any other value must be from 1 to 16 to index banderas.
	/// </summary>
	public int cod_seleccion_player;
	public GameObject btn_reelegir;
	public GameObject btn_jugar;
	public Sprite bandera_anonima;
	
	public Sprite[] banderas = new Sprite[16];

	// Use this for initialization
	void Start () 
	{
		global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Hidden while nothing is picked, so the play button cannot pass code 0 to the manager.
		if(cod_seleccion_player == 0)
		{
			btn_jugar.SetActive(false);
			btn_reelegir.SetActive(false);
		}

		if(cod_seleccion_player != 0)
		{
			band_player.sprite = banderas[cod_seleccion_player - 1];

			if(cod_seleccion_player == 1)
			{
				equipo_player.text = "ARGENTINA";
			}

			if(cod_seleccion_player == 2)
			{
				equipo_player.text = "BOLIVIA";
			}


			if(cod_seleccion_player == 3)
			{
				equipo_player.text = "BRAZIL";
			}


			if(cod_seleccion_player == 4)
			{
				equipo_player.text = "CHILE";
			}


			if(cod_seleccion_player == 5)
			{
				equipo_player.text = "COLOMBIA";
			}


			if(cod_seleccion_player == 6)
			{
				equipo_player.text = "COSTA RICA";
			}


			if(cod_seleccion_player == 7)
			{
				equipo_player.text = "ECUADOR";
			}


			if(cod_seleccion_player == 8)
			{
				equipo_player.text = "HAITI";
			}
			
			
			if(cod_seleccion_player == 9)
			{
				equipo_player.text = "JAMAICA";
			}
			
			
			if(cod_seleccion_player == 10)
			{
				equipo_player.text = "MEXICO";
			}
			
			
			if(cod_seleccion_player == 11)
			{
				equipo_player.text = "PANAMA";
			}
			
			
			if(cod_seleccion_player == 12)
			{
				equipo_player.text = "PARAGUAY";
			}


			if(cod_seleccion_player == 13)
			{
				equipo_player.text = "PERU";
			}


			if(cod_seleccion_player == 14)
			{
				equipo_player.text = "URUGUAY";
			}


			if(cod_seleccion_player == 15)
			{
				equipo_player.text = "USA";
			}


			if(cod_seleccion_player == 16)
			{
				equipo_player.text = "VENEZUELA";
			}
			btn_jugar.SetActive(true);
			btn_reelegir.SetActive(true);


		}

		if(Input.GetKey(KeyCode.Escape))
		{
			VolverMainMenu();
		}
	}

	public void CodigoPais(int codigo)
	{
		// Only the first pick counts. Further country presses do nothing until Reelegir sets the
		// code back to 0.
		if(cod_seleccion_player == 0)
		{
			cod_seleccion_player = codigo;
			global_manager.sonido_btn.Play();
		}
	}

	public void Reelegir()
	{
		cod_seleccion_player = 0;
		band_player.sprite = bandera_anonima;
		equipo_player.text = "PLAYER";
		global_manager.sonido_btn.Play();
	}

	public void MandarCopa()
	{
		if(global_manager)
		{
			global_manager.cod_equipo_player = cod_seleccion_player;
			// The team name comes from the label Update writes. It is the name that equipo_actual
			// later carries into the standings and into the EquipoPlayer save key.
			global_manager.equipo_actual = equipo_player.text;
			global_manager.sonido_btn.Play();
			Application.LoadLevel("CopaTablaPosiciones");
		}
	}

	public void VolverMainMenu()
	{
		global_manager.sonido_btn.Play();
		Application.LoadLevel("MainMenu");
	}

}
