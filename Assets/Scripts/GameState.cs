/*
 * The screens and phases the game can be in, numbered from zero.
 */
using UnityEngine;

public enum GameState
{
	SPLASHSCREEN = 0,
	BRADANOSCREEN,
	TITLESCREEN,
	INTROSCREEN,
	MAPSCREEN,
	PLAYGAME,
	PAUSEGAME,
	GAMEOVER,
	SETTINGHIGHSCORE,
	LEVELCLEARED,
	CREDITS
};
