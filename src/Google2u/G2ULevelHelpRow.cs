using System.Collections.Generic; // Needed for Dictionary.
using System; // Needed for Enum.

namespace Google2u {
/// <summary>
/// Row of help text in six language columns; unlike the other row types it has no table class shown
/// here.
/// </summary>
[Serializable]
public class G2ULevelHelpRow : IGoogle2uRow
{
	// publicly accessible members:
	public string _en;
	public string _es;
	public string _fr;
	public string _de;
	/// <summary>
	/// Columns 4 and 5 extend the four-language layout; their codes are "da" and "ch".
	/// </summary>
	public string _da;
	public string _ch;

	static Dictionary<string, int> colDict;

	/// <summary>
	/// __ID is ignored. All six texts are trimmed, so a null for any of them throws.
	/// </summary>
	public G2ULevelHelpRow(string __ID, string __en, string __es, string __fr, string __de, string __da, string __ch)
	{
		_en = __en.Trim();
		_es = __es.Trim();
		_fr = __fr.Trim();
		_de = __de.Trim();
		_da = __da.Trim();
		_ch = __ch.Trim();
	}

	// an array length of all cells in this row
	public int Length {
		// Valid indices for this[] and GetStringDataByIndex are 0 to 5.
		get { return 6; }
	}

	// Element access syntax
	// Note that this can cause garbage collection if numeric values are converted to strings
	// this[] makes columns perform as if they were elements in an array
	// eg: data.WORDS[6][2]
	public string this[int i] 
	{
		get {
			return GetStringDataByIndex(i);
		}
	}

	// helper method for above
	public string GetStringDataByIndex(int index)
	{
		// Unmatched indices, such as 6 or -1, return this empty string.
		var result = string.Empty;
		switch (index)
		{
			case 0:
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
			case 4:
				result = _da.ToString();
				break;
			case 5:
				result = _ch.ToString();
				break;
		}
		return result;
	}

	public string GetStringData(string colID) {
		var result = string.Empty;
		switch (colID)
		{
			// Exact, case-sensitive code match; anything else yields an empty string.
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
			case "da":
				result = _da.ToString();
				break;
			case "ch":
				result = _ch.ToString();
				break;
		}
		return result;
	}

	// Debugging data dump to string
	public override string ToString()
	{
		string result = string.Empty;
		result += "{en : " + _en.ToString() + "} ";
		result += "{es : " + _es.ToString() + "} ";
		result += "{fr : " + _fr.ToString() + "} ";
		result += "{de : " + _de.ToString() + "} ";
		result += "{da : " + _da.ToString() + "} ";
		result += "{ch : " + _ch.ToString() + "} ";
		return result;
	}
}
}
