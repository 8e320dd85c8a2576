/*
 * Declares the route states, home or work, and the phases of music playback.
 */
using UnityEngine;

[System.Serializable]
public enum RouteStatus{
	Home,Work
}

public enum MusicPlayerMode{
	FadingIn, Playing, FadingOut
}
