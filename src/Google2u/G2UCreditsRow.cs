namespace Google2u
{

	/// <summary>
	/// Serializable G2U credits row. 
	/// Holds one text per language column of the Credits sheet.
	/// </summary>
	[System.Serializable]
	public class G2UCreditsRow: IGoogle2uRow
	{
		/// <summary>
		/// Column order en, es, fr, de, da sets the positions used by the integer indexer: 0
		/// through 4.
		/// </summary>
		public string _en; // column heading for LANGUAGE en
		public string _es; // column heading for LANGUAGE es
		public string _fr; // column heading for LANGUAGE fr
		public string _de; // column heading for LANGUAGE de
		public string _da; // column heading for LANGUAGE da
		
		/// <summary>
		/// Equals the number of switch cases in GetStringDataByIndex.
		/// </summary>
		public int Length { get { return 5; } } // this should not be less than the number of columns you want to store

		/// <summary>
		/// The row name argument is not stored. Null text arguments cannot be passed, since Trim is
		/// called on each.
		/// </summary>
		public G2UCreditsRow (string __ID, string __en, string __es, string __fr, string __de, string __da)
		{
			_en = __en.Trim();
			_es = __es.Trim();
			_fr = __fr.Trim();
			_de = __de.Trim();
			_da = __da.Trim();
		}
		

		/// <summary>
		/// This is to provide access to the variables via syntax rowname[0], rowname[1], etc.
		/// </summary>
		public string this[int i]
		{
			get {
				return GetStringDataByIndex(i);
			}
		}
		
		/// <summary>
		/// Indices outside 0..4 return an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string returnString = string.Empty;
			switch (index)
			{
				case 0: returnString = _en.ToString(); break; //LANGUAGE en
				case 1: returnString = _es.ToString(); break; //LANGUAGE es
				case 2: returnString = _fr.ToString(); break; //LANGUAGE fr
				case 3: returnString = _de.ToString(); break; //LANGUAGE de
				case 4: returnString = _da.ToString(); break; //LANGUAGE da
			}
			return returnString;
		}

		/// <summary>
		/// Only the exact lower-case codes en, es, fr, de and da return text. Any other code gives
		/// an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string returnString = string.Empty;
			switch (colID)
			{
				case "en": returnString = _en.ToString(); break;
				case "es": returnString = _es.ToString(); break;
				case "fr": returnString = _fr.ToString(); break;
				case "de": returnString = _de.ToString(); break;
				case "da": returnString = _da.ToString(); break;
			}			
			return returnString;
		}

		public override string ToString()
		{
			string str = string.Empty; 
			str += "{en : " + _en.ToString() + "} "; 
			str += "{es : " + _es.ToString() + "} "; 
			str += "{fr : " + _fr.ToString() + "} "; 
			str += "{de : " + _de.ToString() + "} "; 
			str += "{da : " + _da.ToString() + "} "; 
			return str;
		}
	}
}
