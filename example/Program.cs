/*
 * Creates the example game, runs its loop, and disposes it on exit.
 */
using ValroNo.WPClientLibrary.Example;

using var game = new ExampleGame();
game.Run();
