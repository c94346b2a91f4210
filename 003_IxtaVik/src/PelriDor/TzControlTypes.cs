using System;

namespace PelriDor
{
	/// <summary>
	/// Localization IDs of the texts the controls share.
	/// </summary>
	public class TzTextID
	{
		public const int OK = 520000;
		public const int Cancel = 520001;
		public const int Find = 520002;
	}

	/// <summary>
	/// Side of a TzButtonEdit on which its button sits.
	/// </summary>
	public enum TzButtonEditStyle
	{
		ButtonLeft,
		ButtonRight
	}

	public enum LineOrientation
	{
		Gorizontal,
		Vertical
	}

	public delegate void AmountChangedEventHandler(decimal amount, decimal fcAmount, decimal exchangeRate);
}
