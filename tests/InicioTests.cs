/*
 * Checks friendly-match setup end to end: two country picks fill the player and CPU slots, then
 * confirming opens the pitch showing both flags and the counter at 5.
 */
using Xunit;

public class InicioTests : Partida
{
	[Fact]
	public void Amistoso_elegido_abre_la_cancha_con_ambas_banderas_y_la_cuenta()
	{
		Assert.StartsWith("== MainMenu", ir("wait 11"));
		ir("click IrAmistoso", "click InsercionPais 3");
		// ir returns only the last screen, so this is the view after both picks.
		string eleccion = ir("click InsercionPais 10");
		Assert.Contains("nombre_pais_player: BRAZIL", eleccion);
		Assert.Contains("nombre_pais_cpu: MEXICO", eleccion);
		Assert.Contains("\nboton_listo\n", eleccion);
		string cancha = ir("click AmistosoListo");
		Assert.StartsWith("== Cancha", cancha);
		Assert.Contains("band_player: BRAZIL\nband_cpu: MEXICO", cancha);
		Assert.Contains("text_cont: 5", cancha);
	}
}
