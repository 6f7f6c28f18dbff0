using System;
using UnityEngine;

// The game from its first scene, one typed command a line; end of input or the exit button ends it.
Consola.iniciar();
string linea;
while (!Motor.terminado && (linea = Console.ReadLine()) != null)
{
	Console.WriteLine(Consola.ejecutar(linea));
}
