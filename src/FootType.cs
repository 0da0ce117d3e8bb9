/*
 * Names three foot kinds, Player, Mech and Spider, valued 0 to 2.
 */
using System;

[Serializable]
public enum FootType
{
	Player = 0,
	Mech = 1,
	Spider = 2,
}
