/*
 * Static helpers around Unity's random generator.
 */
using UnityEngine;
using System;

public class Utils : MonoBehaviour {

	public static void RandomInit(){
		// Casting the ticks to int keeps their low 32 bits.
		UnityEngine.Random.seed=(int)DateTime.Now.Ticks;
	}

	public static int getRandomInt(int _min, int _max){
		// The integer Range excludes _max, while the float overload includes it.
		return UnityEngine.Random.Range (_min, _max);
	}

	public static float getRandomFloat(float _min, float _max){
		return UnityEngine.Random.Range (_min, _max);
	}
}
