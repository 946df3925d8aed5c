using System;
using UnityEngine;

// The start: plays the game from commands on standard input, one status line after each.
var partida = new Partida();
Console.WriteLine(Partida.Estado());
string linha;
while (!Engine.QuitRequested && (linha = Console.ReadLine()) != null)
    Console.WriteLine(partida.Executar(linha));
