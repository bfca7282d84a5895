/*
 * Holds a fixed table of game texts keyed by name, with one entry per language in each array. A
 * shared language index is read by every GetTerm call and moved between the two columns by
 * ToggleLanguage.
 */
using System.Collections.Generic;

/// <summary>
/// The game's texts in English and German: a key and one text for each language. English comes first.
/// </summary>
public static class Polyglot
{
	/// <summary>
	/// It is static, so one toggle changes the language for all callers; 0 picks the first entry of
	/// each array.
	/// </summary>
	private static int language = 0;

	/// <summary>
	/// Every array must hold two entries, since the index cycles through 0 and 1.
	/// </summary>
	private static Dictionary<string, string[]> terms = new Dictionary<string, string[]>(){
		{"HELP_1", new string[]{"Walk with the arrows or A and D, jump with up or W.", "Laufe mit den Pfeiltasten oder A und D, springe mit Pfeil hoch oder W."}},
		{"HELP_2", new string[]{"Walk over the edge of a face to go round to the next one.", "Lauf über die Kante, um auf die nächste Seite zu kommen."}},
		{"HELP_3", new string[]{"Hold shift or space with the arrows to turn the camera.", "Halte Umschalt oder Leertaste mit den Pfeiltasten, um die Kamera zu drehen."}},
		{"HELP_4", new string[]{"Bring the key to the door, then press down or S there to leave.", "Bring den Schlüssel zur Tür und drücke dort Pfeil runter oder S, um zu gehen."}},
		{"HELP_5", new string[]{"Tab toggles the close camera.", "Tab schaltet die nahe Kamera um."}},
		{"HELP_6", new string[]{"Some edges turn which way is down.", "Manche Kanten drehen, wo unten ist."}},
		{"HELP_7", new string[]{"Down has turned: the arrows still walk along the ground.", "Unten hat sich gedreht: die Pfeiltasten laufen weiter am Boden entlang."}},
		{"HELP_8", new string[]{"Stuck? Press R to start over.", "Festgesteckt? Drücke R, um neu zu beginnen."}},
		{"HELP_9", new string[]{"Once the door is open, find the teddy and bring it to the door.", "Ist die Tür offen, finde den Teddy und bring ihn zur Tür."}},
		{"HELP_10", new string[]{"A charger gives you its colour; a forcefield lets through only its own colour.", "Ein Lader gibt dir seine Farbe; ein Kraftfeld lässt nur seine Farbe durch."}},
		{"HELP_11", new string[]{"A fryer burns you unless you carry its colour.", "Ein Grill verbrennt dich, außer du trägst seine Farbe."}},
		{"HELP_12", new string[]{"Press enter for the controls, escape to leave the level.", "Drücke Enter für die Steuerung, Escape, um das Level zu verlassen."}},
		{"LEVELS_COMPLETED", new string[]{"levels completed", "Level geschafft"}},
		{"LEVELS_TEDDIES", new string[]{"teddies found", "Teddys gefunden"}}
	};

	/// <summary>
	/// The term in the current language; a key that is not held comes back as the key itself.
	/// </summary>
	public static string GetTerm(string key){
		// Keys match exactly, case included, since the dictionary uses the default string
		// comparer.
		if (terms.ContainsKey(key)){
			return terms[key][language];
		}
		return key;
	}

	public static void ToggleLanguage(){
		// Steps from 0 to 1 and from 1 back to 0.
		language = (language + 1) % 2;
	}
}
