/*
 * Holds the credits table as a singleton that is built on first use: the private constructor adds
 * one G2UCreditsRow per entry in a fixed order, and the getters look a row up either by a rowIds
 * value or by its name as a string. The rowIds enum, the rowNames array and the order of the
 * Rows.Add calls must stay in step, because every lookup turns a rowIds value straight into a list
 * index. Callers reach the data only through Instance. When a lookup string names no row, the
 * getters log to Unity's console and return null.
 */
using System.Collections.Generic; // Needed for Dictionary.
using System; // Needed for Enum.

namespace Google2u {
public sealed class G2UCredits : IGoogle2uDB
{
	// Inner Instance Class
	class NestedG2UCredits
	{
		// Explicit static constructor to tell C# compiler
		// not to mark type as beforefieldinit
		static NestedG2UCredits()
		{}
		/// <summary>
		/// Set the first time Instance reads this field; the empty static constructor above keeps
		/// the runtime from running this initializer any earlier.
		/// </summary>
		internal static readonly G2UCredits instance = new G2UCredits();
	}
	// row getters
	public enum rowIds {
		/// <summary>
		/// Each member's value is its position in Rows, so a new entry needs a new member here, a
		/// matching rowNames entry and a Rows.Add call, all at the same position.
		/// </summary>
		ID_PERSON01, // 0
		ID_PERSON02, // 1
		ID_PERSON03, // 2
		ID_PERSON04, // 3
		ID_PERSON05, // 4
		ID_PERSON06, // 5
		ID_PERSON07, // 6
		ID_PERSON08, // 7
		ID_PERSON09, // 8
		ID_PERSON10, // 9
		ID_PERSON11, // 10
		ID_PERSON12, // 11
		ID_PERSON13, // 12
		ID_PERSON14, // 13
		ID_GDLD, // 14
		ID_LD, // 15
		ID_GD, // 16
		ID_GA, // 17
		ID_PM, // 18
		ID_ENGINELEAD, // 19
		ID_ENGINEDEV, // 20
		ID_SCILEAD, // 21
		ID_ETC, // 22
		ID_BACKEND, // 23
		ID_ART, // 24
		ID_PERSON15, // 25
		 };

/// <summary>
/// Parallel to rowIds: rowNames[i] is the name of the enum member whose value is i, for example
/// rowNames[14] is "ID_GDLD".
/// </summary>
public string[] rowNames = new string[]{"ID_PERSON01","ID_PERSON02","ID_PERSON03","ID_PERSON04","ID_PERSON05","ID_PERSON06","ID_PERSON07","ID_PERSON08","ID_PERSON09","ID_PERSON10","ID_PERSON11","ID_PERSON12","ID_PERSON13","ID_PERSON14","ID_GDLD","ID_LD","ID_GD","ID_GA","ID_PM","ID_ENGINELEAD","ID_ENGINEDEV","ID_SCILEAD","ID_ETC","ID_BACKEND","ID_ART","ID_PERSON15",};

	/// <summary>
	/// The Rows field initializer runs before this body, so the list already exists. The order of
	/// the Add calls fixes each row's index, from ID_PERSON01 at 0 to ID_PERSON15 at 25.
	/// </summary>
	private G2UCredits()
	{
		//adding rows:
					// ID_PERSON01
		Rows.Add(new G2UCreditsRow("ID_PERSON01",
		"Alex Example",
		"Alex Example",
		"Alex Example",
		"Alex Example",
		"Alex Example"
		));
					// ID_PERSON02
		Rows.Add(new G2UCreditsRow("ID_PERSON02",
		"Blair Sample",
		"Blair Sample",
		"Blair Sample",
		"Blair Sample",
		"Blair Sample"
		));
					// ID_PERSON03
		Rows.Add(new G2UCreditsRow("ID_PERSON03",
		"Casey Placeholder",
		"Casey Placeholder",
		"Casey Placeholder",
		"Casey Placeholder",
		"Casey Placeholder"
		));
					// ID_PERSON04
		Rows.Add(new G2UCreditsRow("ID_PERSON04",
		"Dana Testperson",
		"Dana Testperson",
		"Dana Testperson",
		"Dana Testperson",
		"Dana Testperson"
		));
					// ID_PERSON05
		Rows.Add(new G2UCreditsRow("ID_PERSON05",
		"Eli Fictional",
		"Eli Fictional",
		"Eli Fictional",
		"Eli Fictional",
		"Eli Fictional"
		));
					// ID_PERSON06
		Rows.Add(new G2UCreditsRow("ID_PERSON06",
		"Frankie Madeup",
		"Frankie Madeup",
		"Frankie Madeup",
		"Frankie Madeup",
		"Frankie Madeup"
		));
					// ID_PERSON07
		Rows.Add(new G2UCreditsRow("ID_PERSON07",
		"Gale Invented",
		"Gale Invented",
		"Gale Invented",
		"Gale Invented",
		"Gale Invented"
		));
					// ID_PERSON08
		Rows.Add(new G2UCreditsRow("ID_PERSON08",
		"Harper Nomen",
		"Harper Nomen",
		"Harper Nomen",
		"Harper Nomen",
		"Harper Nomen"
		));
					// ID_PERSON09
		Rows.Add(new G2UCreditsRow("ID_PERSON09",
		"Indy Anonymous",
		"Indy Anonymous",
		"Indy Anonymous",
		"Indy Anonymous",
		"Indy Anonymous"
		));
					// ID_PERSON10
		Rows.Add(new G2UCreditsRow("ID_PERSON10",
		"Jordan Unnamed",
		"Jordan Unnamed",
		"Jordan Unnamed",
		"Jordan Unnamed",
		"Jordan Unnamed"
		));
					// ID_PERSON11
		Rows.Add(new G2UCreditsRow("ID_PERSON11",
		"Kai Pseudonym",
		"Kai Pseudonym",
		"Kai Pseudonym",
		"Kai Pseudonym",
		"Kai Pseudonym"
		));
					// ID_PERSON12
		Rows.Add(new G2UCreditsRow("ID_PERSON12",
		"Logan Surrogate",
		"Logan Surrogate",
		"Logan Surrogate",
		"Logan Surrogate",
		"Logan Surrogate"
		));
					// ID_PERSON13
		Rows.Add(new G2UCreditsRow("ID_PERSON13",
		"Morgan Standin",
		"Morgan Standin",
		"Morgan Standin",
		"Morgan Standin",
		"Morgan Standin"
		));
					// ID_PERSON14
		Rows.Add(new G2UCreditsRow("ID_PERSON14",
		"Noel Substitute",
		"Noel Substitute",
		"Noel Substitute",
		"Noel Substitute",
		"Noel Substitute"
		));
					// ID_GDLD
		Rows.Add(new G2UCreditsRow("ID_GDLD",
		"Game Developer & Level Designer",
		"Game Developer & Level Designer",
		"Game Developer & Level Designer",
		"Game Developer & Level Designer",
		"Game Developer & Level Designer"
		));
					// ID_LD
		Rows.Add(new G2UCreditsRow("ID_LD",
		"Level Designer",
		"Level Designer",
		"Level Designer",
		"Level Designer",
		"Level Designer"
		));
					// ID_GD
		Rows.Add(new G2UCreditsRow("ID_GD",
		"Game Developer",
		"Game Developer",
		"Game Developer",
		"Game Developer",
		"Game Developer"
		));
					// ID_GA
		Rows.Add(new G2UCreditsRow("ID_GA",
		"Graphic Artist",
		"Graphic Artist",
		"Graphic Artist",
		"Graphic Artist",
		"Graphic Artist"
		));
					// ID_PM
		Rows.Add(new G2UCreditsRow("ID_PM",
		"Project Manager",
		"Project Manager",
		"Project Manager",
		"Project Manager",
		"Project Manager"
		));
					// ID_ENGINELEAD
		Rows.Add(new G2UCreditsRow("ID_ENGINELEAD",
		"Quantum physics engine lead",
		"Quantum physics engine lead",
		"Quantum physics engine lead",
		"Quantum physics engine lead",
		"Quantum physics engine lead"
		));
					// ID_ENGINEDEV
		Rows.Add(new G2UCreditsRow("ID_ENGINEDEV",
		"Quantum physics engine developer",
		"Quantum physics engine developer",
		"Quantum physics engine developer",
		"Quantum physics engine developer",
		"Quantum physics engine developer"
		));
					// ID_SCILEAD
		Rows.Add(new G2UCreditsRow("ID_SCILEAD",
		"Scientific lead",
		"Scientific lead",
		"Scientific lead",
		"Scientific lead",
		"Scientific lead"
		));
					// ID_ETC
		Rows.Add(new G2UCreditsRow("ID_ETC",
		"and the rest of the fantastic CODER team",
		"and the rest of the fantastic CODER team",
		"and the rest of the fantastic CODER team",
		"and the rest of the fantastic CODER team",
		"and the rest of the fantastic CODER team"
		));
					// ID_BACKEND
		Rows.Add(new G2UCreditsRow("ID_BACKEND",
		"Backend developer",
		"Backend developer",
		"Backend developer",
		"Backend developer",
		"Backend developer"
		));
					// ID_ART
		Rows.Add(new G2UCreditsRow("ID_ART",
		"Art Director",
		"Art Director",
		"Art Director",
		"Art Director",
		"Art Director"
		));
					// ID_PERSON15
		Rows.Add(new G2UCreditsRow("ID_PERSON15",
		"Oakley Stand",
		"Oakley Stand",
		"Oakley Stand",
		"Oakley Stand",
		"Oakley Stand"
		));
	}

	public static G2UCredits Instance
	{
		get
		{
			// Every call returns the same object, so all callers share one Rows list.
			return NestedG2UCredits.instance;
		}
	}

	/// <summary>
	/// Gets the generic G2UCredits row for you to cast to your own datatype.
	/// </summary>
	public IGoogle2uRow GetGenRow(string in_RowString)
	{
		IGoogle2uRow result = null;
		try
		{
			// Enum.Parse is case-sensitive here: "ID_GD" parses to 16 and returns Rows[16], while
			// "id_gd" throws. A numeric string such as "3" also parses and gives Rows[3]; a number
			// past the end makes the list indexer throw ArgumentOutOfRangeException, which derives
			// from ArgumentException and lands in the same handler.
			result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
		}
		catch (System.ArgumentException)
		{
			// After logging, control falls through and null is returned, so callers must check the
			// result.
			UnityEngine.Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
		}
		return result;
	}

	/// <summary>
	/// Gets the generic G2UCredits row for you to cast to your own datatype.
	/// </summary>
	public IGoogle2uRow GetGenRow(rowIds in_RowID)
	{
		IGoogle2uRow result = null;
		try
		{
			// A defined rowIds value always lies between 0 and 25, which matches the 26 rows added
			// by the constructor.
			result = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return result;
	}

	/// <summary>
	/// Gets the typed G2UCreditsRow row. This can then be accessed with autocomplete for the datatypes/members.
	/// </summary>
	public G2UCreditsRow GetRow(rowIds in_RowID)
	{
		G2UCreditsRow result = null;
		try
		{
			result = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return result;
	}

	/// <summary>
	/// Gets the typed G2UCreditsRow row. This can then be accessed with autocomplete for the datatypes/members.
	/// </summary>
	public G2UCreditsRow GetRow(string in_RowString)
	{
		G2UCreditsRow result = null;
		try
		{
			// Works the same way as GetGenRow(string), but the result is typed as G2UCreditsRow.
			result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
		}
		catch (System.ArgumentException)
		{
			UnityEngine.Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
		}
		return result;
	}

	/// <summary>
	/// Public and mutable: removing or inserting a row shifts later indexes, so the rowIds values
	/// would then point at the wrong rows.
	/// </summary>
	public List<G2UCreditsRow> Rows = new List<G2UCreditsRow>();
}
}
