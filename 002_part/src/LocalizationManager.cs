using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Verwaltet die Sprache je Inhaltsart ("text", "speech", "graphic").
// Inhalte liegen unter Resources/Localization/<Kürzel>/..., z.B. Localization/ge/text, Localization/en/speech/<id>.
// Sprachausgabe in Russisch, Französisch, Spanisch und Polnisch kommt als eigenes Download-Paket
// (persistentDataPath/loca_<Kürzel>.unity3d) und ist erst nach SetLanguageReady verwendbar.
public class LocalizationManager {

	static LocalizationManager instance;
	public static LocalizationManager locaManager {
		// The instance is created lazily on first use. ClearObjects does nothing until then.
		get { if (instance == null) instance = new LocalizationManager(); return instance; }
	}

	// true, wenn im Menü eine Sprachausgabe gewählt wurde, deren Paket noch fehlt
	public static bool chosenNotReadyLanguage;

	Dictionary<string, LocaManagerEdit.Language> contentLanguage = new Dictionary<string, LocaManagerEdit.Language>();
	Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

	public LocalizationManager() {
		// Every content kind starts in German on a German system and in English on any other.
		LocaManagerEdit.Language start = Application.systemLanguage == SystemLanguage.German ? LocaManagerEdit.Language.German : LocaManagerEdit.Language.English;
		contentLanguage["text"] = start;
		contentLanguage["speech"] = start;
		contentLanguage["graphic"] = start;
	}

	// Vor jedem Szenenwechsel (Loading.loadStart): geladene Lokalisierungs-Objekte der alten Szene vergessen
	public static void ClearObjects() {
		if (instance == null) return;
		// Unload(false) frees the bundles but keeps assets already taken from them alive.
		foreach (AssetBundle b in instance.bundles.Values) if (b != null) b.Unload(false);
		instance.bundles.Clear();
	}

	public virtual void SetContentLanguage(string kind, LocaManagerEdit.Language language) {
		contentLanguage[kind] = language;
		AssetBundle b;
		// Changing a kind's language drops its cached bundle, so the next GetAssetBundle opens the
		// new language's file.
		if (bundles.TryGetValue(kind, out b) && b != null) b.Unload(false);
		bundles.Remove(kind);
	}

	public virtual LocaManagerEdit.Language GetContentLanguage(string kind) {
		LocaManagerEdit.Language l;
		// Kinds that were never set read as English.
		return contentLanguage.TryGetValue(kind, out l) ? l : LocaManagerEdit.Language.English;
	}

	// Ordnername (Sprachkürzel) der aktuellen Sprache einer Inhaltsart
	public virtual string GetContentPath(string kind) {
		return GetPathOfLanguage(GetContentLanguage(kind));
	}

	public virtual string GetPathOfLanguage(LocaManagerEdit.Language language) {
		switch (language) {
			case LocaManagerEdit.Language.German: return "ge";
			case LocaManagerEdit.Language.French: return "fr";
			case LocaManagerEdit.Language.Italian: return "it";
			case LocaManagerEdit.Language.Polish: return "pl";
			case LocaManagerEdit.Language.Russian: return "ru";
			case LocaManagerEdit.Language.Spanish: return "es";
			// English and every language not listed here map to "en".
			default: return "en";
		}
	}

	// Kommt die Sprachausgabe dieser Sprache als Download-Paket?
	public virtual bool GetViaBundleOfLanguage(LocaManagerEdit.Language language) {
		return language == LocaManagerEdit.Language.Russian || language == LocaManagerEdit.Language.French
			|| language == LocaManagerEdit.Language.Spanish || language == LocaManagerEdit.Language.Polish;
	}

	public virtual bool GetBundleReady(LocaManagerEdit.Language language) {
		// Languages not delivered as a bundle always count as ready. The others count as ready
		// only after SetLanguageReady has stored the PlayerPrefs flag.
		return !GetViaBundleOfLanguage(language) || PlayerPrefs.GetInt("LocaReady_" + GetPathOfLanguage(language), 0) == 1;
	}

	// Paket ist heruntergeladen (GUI_LocaDownloadButton.DownloadComplete)
	public virtual void SetLanguageReady(LocaManagerEdit.Language language) {
		PlayerPrefs.SetInt("LocaReady_" + GetPathOfLanguage(language), 1);
		PlayerPrefs.Save();
	}

	// Wird der Inhalt dieser Art für die aktuelle Sprache aus einem Paket geladen?
	public virtual bool GetContentViaBundle(string kind) {
		LocaManagerEdit.Language l = GetContentLanguage(kind);
		// Only speech ever comes from a bundle. Text and graphics never do, even for bundle
		// languages.
		return kind == "speech" && GetViaBundleOfLanguage(l) && GetBundleReady(l);
	}

	// Das heruntergeladene Sprachpaket dieser Inhaltsart (persistentDataPath/loca_<Kürzel>.unity3d)
	public virtual AssetBundle GetAssetBundle(string kind) {
		AssetBundle b;
		// A missing or null cache entry makes the file open again, so a failed open is retried on
		// the next call.
		if (!bundles.TryGetValue(kind, out b) || b == null) {
			b = AssetBundle.CreateFromFile(Application.persistentDataPath + "/loca_" + GetContentPath(kind) + ".unity3d");
			bundles[kind] = b;
		}
		return b;
	}
}
