/*
 * Defines a four-language row type and a singleton table of eleven such rows holding the game's
 * fun-fact texts. G2UFunFactsRow stores trimmed English, Spanish, French and German strings. It
 * returns them by column position (0 to 3) or by column code ("en", "es", "fr", "de"), and returns
 * an empty string for any other position or code. G2UFunFacts builds its rows once, in a private
 * constructor that runs when Instance is first read. Its getters turn a rowIds value, or that
 * value's name, into an index into the Rows list.
 */
using System.Collections.Generic; // Needed for Dictionary.
using System; // Needed for Enum.

namespace Google2u {
/// <summary>
/// Marked serializable so that serializers which honour the attribute can store the public string
/// fields.
/// </summary>
[Serializable]
public class G2UFunFactsRow : IGoogle2uRow
{
	// publicly accessible members:
	public string _en;
	public string _es;
	public string _fr;
	public string _de;

	static Dictionary<string, int> colDict;

	/// <summary>
	/// Each text argument must be non-null because Trim is called on it. Leading and trailing
	/// whitespace is removed, so " Hallo " is stored as "Hallo".
	/// </summary>
	public G2UFunFactsRow(string __ID, string __en, string __es, string __fr, string __de)
	{
		_en = __en.Trim();
		_es = __es.Trim();
		_fr = __fr.Trim();
		_de = __de.Trim();
	}

	// an array length of all cells in this row
	public int Length {
		// Fixed at 4, the number of indexes (0 to 3) that GetStringDataByIndex answers.
		get { return 4; }
	}

	// Element access syntax
	// Note that this can cause garbage collection if numeric values are converted to strings
	// this[] makes columns perform as if they were elements in an array
	// eg: data.WORDS[6][2]
	public string this[int i] 
	{
		get {
			// Indexing a row by column number, for example row[2], returns the French text.
			return GetStringDataByIndex(i);
		}
	}

	// helper method for above
	public string GetStringDataByIndex(int index)
	{
		// Starts empty so that an index with no case, such as 4 or -1, returns "" instead of
		// throwing.
		var result = string.Empty;
		// The case numbers follow the constructor's argument order: 0 en, 1 es, 2 fr, 3 de.
		switch (index)
		{
			case 0:
				// Calling ToString on a string returns that same string, so this is simply the
				// stored text.
				result = _en.ToString();
				break;
			case 1:
				result = _es.ToString();
				break;
			case 2:
				result = _fr.ToString();
				break;
			case 3:
				result = _de.ToString();
				break;
		}
		return result;
	}

	/// <summary>
	/// Matching is exact and case-sensitive: "de" returns the German text, while "DE" or "de " fall
	/// through and return the empty string.
	/// </summary>
	public string GetStringData(string colID) {
		// Same empty default as the index version, so an unknown column code never throws.
		var result = string.Empty;
		switch (colID)
		{
			case "en":
				result = _en.ToString();
				break;
			case "es":
				result = _es.ToString();
				break;
			case "fr":
				result = _fr.ToString();
				break;
			case "de":
				result = _de.ToString();
				break;
		}
		return result;
	}

	// Debugging data dump to string
	public override string ToString()
	{
		// Builds "{en : …} {es : …} {fr : …} {de : …} " with a trailing space, using repeated
		// concatenation; it throws if any field has been set to null after construction.
		string result = string.Empty;
		result += "{en : " + _en.ToString() + "} ";
		result += "{es : " + _es.ToString() + "} ";
		result += "{fr : " + _fr.ToString() + "} ";
		result += "{de : " + _de.ToString() + "} ";
		return result;
	}
}

/// <summary>
/// Singleton table of fun-fact rows, reached only through Instance.
/// </summary>
public sealed class G2UFunFacts : IGoogle2uDB
{
	// Inner Instance Class
	class NestedG2UFunFacts
	{
		// Explicit static constructor to tell C# compiler
		// not to mark type as beforefieldinit
		static NestedG2UFunFacts()
		{}
		/// <summary>
		/// Created on the first read through Instance; the empty static constructor above delays
		/// this initializer until that point.
		/// </summary>
		internal static readonly G2UFunFacts instance = new G2UFunFacts();
	}
	// row getters
	public enum rowIds {
		/// <summary>
		/// The values are the list positions: ID_01 is 0 and ID_11 is 10. Adding a fact means
		/// appending a member here, a name in rowNames and a Rows.Add call, all at the same
		/// position.
		/// </summary>
		ID_01, // 0
		ID_02, // 1
		ID_03, // 2
		ID_04, // 3
		ID_05, // 4
		ID_06, // 5
		ID_07, // 6
		ID_08, // 7
		ID_09, // 8
		ID_10, // 9
		ID_11, // 10
		 };

/// <summary>
/// Parallel to rowIds, so rowNames[(int)id] equals id's name; for example rowNames[4] is "ID_05".
/// </summary>
public string[] rowNames = new string[]{"ID_01","ID_02","ID_03","ID_04","ID_05","ID_06","ID_07","ID_08","ID_09","ID_10","ID_11",};

	/// <summary>
	/// Rows is already initialised by its field initializer when this runs. Each Add call takes the
	/// next index, so the Add order must match rowIds exactly.
	/// </summary>
	private G2UFunFacts()
	{
		//adding rows:
					// ID_01
		Rows.Add(new G2UFunFactsRow("ID_01",
		"The purple wave you move in the game is a very accurate simulation of an atom.",
		"La onda púrpura se mueve en el juego es una simulación muy exacta de un átomo.",
		"La vague violette vous déplacez dans le jeu est une simulation très précise d'un atome.",
		"Die violette Welle auf dem Spielfeld bewegen, ist eine sehr genaue Simulation eines Atoms."
		));
					// ID_02
		Rows.Add(new G2UFunFactsRow("ID_02",
		"Atoms are \"waves\" because they are in a superposition state—in many places at the same time—and the wave represent the probability of different locations.",
		"Los átomos son \"ondas\" porque están en una superposición estado en muchos lugares al mismo tiempo y la onda representa la probabilidad de diferentes lugares.",
		"Les atomes sont «vagues», car ils sont dans un état de superposition dans de nombreux endroits en même temps et l'onde représente la probabilité de différents endroits.",
		"Atome sind \"Wellen\", weil sie in einem Überlagerungszustand in vielen Orten gleichzeitig zeit und der Welle repräsentieren die Wahrscheinlichkeit von verschiedenen Orten sind."
		));
					// ID_03
		Rows.Add(new G2UFunFactsRow("ID_03",
		"The best solutions you create can be used to operate a real quantum computer!",
		"Las mejores soluciones que se crean se pueden utilizar para operar un ordenador cuántico real!",
		"Les meilleures solutions que vous créez peuvent être utilisés pour faire fonctionner un véritable ordinateur quantique!",
		"Die besten Lösungen, die Sie erstellen können verwendet werden, um einen echten Quantencomputer zu bedienen!"
		));
					// ID_04
		Rows.Add(new G2UFunFactsRow("ID_04",
		"We love seeing three-star solutions, but even the one-star plays are interesting to our researchers.",
		"Nos encanta ver las soluciones de tres estrellas, pero incluso las obras de una estrella son interesantes para nuestros investigadores.",
		"Nous aimons voir des solutions trois étoiles, mais même les pièces une étoile sont intéressants à nos chercheurs.",
		"Wir lieben es zu sehen, Drei-Sterne-Lösungen, aber auch die Ein-Stern-Spiele sind interessant für unsere Forscher."
		));
					// ID_05
		Rows.Add(new G2UFunFactsRow("ID_05",
		"Fidelity is a number which signifies how close the simulated atom is to a target state - in most cases the \"ground state\".",
		"La fidelidad es un número que representa la proximidad del átomo es simulada a un estado de destino - en la mayoría de los casos, el \"estado fundamental\".",
		"Fidelity est un nombre qui signifie à quel point l'atome simulé est à un état cible - dans la plupart des cas, le \"état fondamental\".",
		"Fidelity ist eine Zahl, die bedeutet, wie nahe das simulierte Atom zu einem Zielzustand ist - in den meisten Fällen die \"Grundzustand\"."
		));
					// ID_06
		Rows.Add(new G2UFunFactsRow("ID_06",
		"Schrödinger's Cat was actually never alive, as it was just a thought experiment!",
		"El gato de Schrödinger era en realidad nunca se viva, ya que era sólo un experimento mental!",
		"Le chat de Schrödinger était en fait jamais en vie, car il est juste une expérience de pensée!",
		"Schrödingers Katze war eigentlich nie am Leben, wie es nur ein Gedankenexperiment war!"
		));
					// ID_07
		Rows.Add(new G2UFunFactsRow("ID_07",
		"Before we take your data to the lab, we run the solution through an optimization algorithm. This can turn your one-start solution to a perfect solution!",
		"Antes de dar sus datos al laboratorio, corremos la solución a través de un algoritmo de optimización. Esto puede dar vuelta a su solución de un solo principio a una solución perfecta!",
		"Avant de prendre vos données au laboratoire, nous courons la solution à travers un algorithme d'optimisation. Cela peut transformer votre solution one-start à une solution parfaite!",
		"Bevor wir Ihre Daten an das Labor übernehmen, führen wir die Lösung durch einen Optimierungsalgorithmus. Dies kann Ihre Ein-Start-Lösung zu einer perfekten Lösung verwandeln!"
		));
					// ID_08
		Rows.Add(new G2UFunFactsRow("ID_08",
		"Our scientists get most excited about very fast solutions, so crank up the speed!",
		"Nuestros científicos obtienen la mayor parte emocionados con soluciones muy rápidas, por lo que poner encima de la velocidad!",
		"Nos scientifiques obtiennent plus heureux de solutions très rapides, donc manivelle jusqu'à la vitesse!",
		"Unsere Wissenschaftler erhalten am meisten begeistert sehr schnelle Lösungen, so aufdrehen die Geschwindigkeit!"
		));
					// ID_09
		Rows.Add(new G2UFunFactsRow("ID_09",
		"We use lasers to move the atoms in our lab. By moving the rubbery line in Quantum Moves, you simulate the position and the strength of these lasers!",
		"Utilizamos el láser para mover los átomos en nuestro laboratorio. Al mover la línea de goma en los movimientos de Quantum, se simula la posición y la fuerza de estos láseres!",
		"Nous utilisons des lasers pour déplacer les atomes dans notre laboratoire. En déplaçant la ligne caoutchouteuse Moves Quantum, simuler la position et la force de ces lasers!",
		"Wir verwenden Laser, um die Atome in unserem Labor zu bewegen. Durch die gummi Linie in Quantum Moves bewegen, simulieren Sie die Position und die Stärke dieser Laser!"
		));
					// ID_10
		Rows.Add(new G2UFunFactsRow("ID_10",
		"Einstein though that quantum mechanics is \"spooky\", because it allows particles to communicate faster than the speed of light!",
		"Einstein sin embargo, que la mecánica cuántica es \"espeluznante\", ya que permite que las partículas se comunican más rápido que la velocidad de la luz!",
		"Einstein bien que la mécanique quantique est \"effrayant\", car il permet aux particules de communiquer plus rapidement que la vitesse de la lumière!",
		"Einstein aber, dass die Quantenmechanik als \"spukhafte\", weil sie Partikel ermöglicht die Lichtgeschwindigkeit zu kommunizieren schneller als!"
		));
					// ID_11
		Rows.Add(new G2UFunFactsRow("ID_11",
		"Did you know that Niels Bohr spent most of his honeymoon working on quantum theory—and made his wife do the editing of his articles?",
		"¿Sabías que Niels Bohr pasó la mayor parte de su luna de miel que trabaja en la teoría cuántica, e hizo su esposa hacer la edición de sus artículos?",
		"Saviez-vous que Niels Bohr a passé la majeure partie de sa lune de miel à travailler sur la théorie quantique et fait sa femme faire l'édition de ses articles?",
		"Wussten Sie, dass Niels Bohr die meisten seiner Flitterwochen verbrachte der Arbeit an Quantentheorie-und machte seine Frau die Bearbeitung seiner Artikel zu tun?"
		));
	}

	public static G2UFunFacts Instance
	{
		get
		{
			// Returns the one shared instance, so changes to its Rows list are seen by every
			// caller.
			return NestedG2UFunFacts.instance;
		}
	}

	/// <summary>
	/// Gets the generic G2UFunFacts row for you to cast to your own datatype.
	/// </summary>
	public IGoogle2uRow GetGenRow(string in_RowString)
	{
		// Stays null unless the lookup succeeds.
		IGoogle2uRow result = null;
		try
		{
			// "ID_05" parses to 4 and returns Rows[4], the fidelity fact. Unknown or null names
			// throw ArgumentException or a subclass of it. A numeric string past the end, such as
			// "20", makes the list indexer throw ArgumentOutOfRangeException, which also derives
			// from ArgumentException.
			result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
		}
		catch (System.ArgumentException)
		{
			// Logs to the Unity console, and the method then returns null.
			UnityEngine.Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
		}
		return result;
	}

	/// <summary>
	/// Gets the generic G2UFunFacts row for you to cast to your own datatype.
	/// </summary>
	public IGoogle2uRow GetGenRow(rowIds in_RowID)
	{
		IGoogle2uRow result = null;
		try
		{
			// The enum value is used directly as the list index; a defined rowIds value falls in 0
			// to 10, matching the eleven rows.
			result = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return result;
	}

	/// <summary>
	/// Gets the typed G2UFunFactsRow row. This can then be accessed with autocomplete for the datatypes/members.
	/// </summary>
	public G2UFunFactsRow GetRow(rowIds in_RowID)
	{
		G2UFunFactsRow result = null;
		try
		{
			// Same index mapping as GetGenRow(rowIds), but the result is typed so that its
			// language fields can be read without a cast.
			result = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return result;
	}

	/// <summary>
	/// Gets the typed G2UFunFactsRow row. This can then be accessed with autocomplete for the datatypes/members.
	/// </summary>
	public G2UFunFactsRow GetRow(string in_RowString)
	{
		G2UFunFactsRow result = null;
		try
		{
			// Same parsing as GetGenRow(string): case-sensitive names, numeric strings accepted as
			// indexes.
			result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
		}
		catch (System.ArgumentException)
		{
			UnityEngine.Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
		}
		// Null when parsing or indexing failed.
		return result;
	}

	/// <summary>
	/// Public and mutable: removing or reordering entries breaks the match between rowIds values
	/// and list positions that every getter relies on.
	/// </summary>
	public List<G2UFunFactsRow> Rows = new List<G2UFunFactsRow>();
}
}
