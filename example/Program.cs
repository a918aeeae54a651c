// Starts BRAVITO's two scripts as the game would, each AudioSource printing what it plays.
using System;

Console.WriteLine("-- Start");
Scene.Build(true);
