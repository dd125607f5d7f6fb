using UnityEngine;
using System;

public partial class Interpreter {

	// Bedingung auswerten: "||" bindet schwaecher als "&&", jeder Vergleich ueber undOder.
	public virtual bool auswert(string s){
		foreach (string oder in s.Split(new String []{"||"}, StringSplitOptions.None)) {
			bool alle = true;
			foreach (string und in oder.Split(new String []{"&&"}, StringSplitOptions.None)) {
				if (!undOder(und.Trim())) alle = false;
			}
			if (alle) return true;
		}
		return false;
	}
}
