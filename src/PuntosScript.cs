using UnityEngine;

public class PuntosScript : MonoBehaviour {
	public GameManager gameManager;
	public int num_accion; // 0 arriba, 1 lado, 2 abajo.
	public GameObject atajado;
	public GameObject gol;
	public bool seleccionado; // Verifica que no se elija mas de una opcion.
	float timer; // Le da un tiempo al mostrarse el gol o atajado luego de seleccionar opcion.

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		atajado.SetActive(false);
		gol.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(gameManager && seleccionado){
			timer+= Time.deltaTime;
			// The result shows 1.6 s after a pick: matching directions show atajado only when
			// turno_player is 0, differing ones show gol only when turno_player is 1.
			if(gameManager.accion_cpu == gameManager.accion_player){
				if(gameManager.turno_player == 0 && timer >= 1.6f){//el jugador pateaba pero fue atajado
					atajado.SetActive(true);
				}
			}else{
				if(gameManager.turno_player == 1 && timer >= 1.6f){// el jugador pateaba y si cayo gol
					gol.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Needs a collider. The pick counts only once contador exceeds 1, but an earlier tap still
	/// sets seleccionado and starts the timer.
	/// </summary>
	void OnMouseDown(){
		seleccionado = true;
		if(gameManager){
			if(gameManager.contador > 1f){
				gameManager.accion_player = num_accion;
				gameManager.iniciar = true;
			}
		}
	}
}
