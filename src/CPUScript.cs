using UnityEngine;

/// <summary>
/// Sends one action per match start. accion_enviada is never reset here, so later frames send
/// nothing.
/// </summary>
public class CPUScript : MonoBehaviour {

	public GameManager gameManager;
	public int num_accion;
	public bool accion_enviada;
	
	
	// Use this for initialization
	void Start () {
		//Se busca e inicializa el GameManager
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(gameManager){
			if(gameManager.iniciar && !accion_enviada){ //Estado de juego - arranque del partido
				if(gameManager.contador > 1f){
					// The int overload of Random.Range excludes its maximum, so this gives actions
					// 1 to 6.
					num_accion = Random.Range(1, 7);
					gameManager.accion_cpu = num_accion;
					accion_enviada = true;
				} else {
					if(gameManager.turno_player == 1){
						num_accion = 5; //pase logico
						gameManager.accion_cpu = num_accion;
						accion_enviada = true;
					} else {
						num_accion = Random.Range(1, 7);
						gameManager.accion_cpu = num_accion;
						accion_enviada = true;
					}
				}
			}
		}
	
	}
}
