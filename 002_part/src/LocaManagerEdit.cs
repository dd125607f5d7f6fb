using UnityEngine;
using System.Collections;

// Im Original die Editor-Seite des Lokalisierungs-Managers; hier nur noch die Sprachliste.
// Reihenfolge nicht ändern: (int)Language landet in PlayerPrefs ("ActiveDownload").
public class LocaManagerEdit {
	public enum Language { English, German, French, Italian, Polish, Russian, Spanish }
}
