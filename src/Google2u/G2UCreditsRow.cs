namespace Google2u
{
	/// <summary>
	/// Serializable G2U credits row: the same five language columns as a text fields row.
	/// </summary>
	[System.Serializable]
	public class G2UCreditsRow : G2UTextFieldsRow
	{
		public G2UCreditsRow (string __ID, string __en, string __es, string __fr, string __de, string __da)
			: base(__ID, __en, __es, __fr, __de, __da)
		{
		}
	}
}
