using System;
using System.Drawing;

namespace PelriDor
{
	/// <summary>
	/// The colour scheme the UI controls paint with: one plain default scheme built from the
	/// system colours. Controls read UISchema.Current and repaint on SchemaChanged.
	/// </summary>
	public class UISchema
	{
		public delegate void SchemaChangedEventHandler();

		public static event SchemaChangedEventHandler SchemaChanged;

		/// <summary>
		/// Current starts as a default scheme; the setter takes any value, null included, and
		/// raises SchemaChanged even when the same instance is assigned again.
		/// </summary>
		private static UISchema m_Current = new UISchema();

		public static UISchema Current
		{
			get
			{
				return m_Current;
			}
			set
			{
				m_Current = value;
				// Handlers get no arguments and must read Current again to see the new scheme.
				if (SchemaChanged != null)
					SchemaChanged();
			}
		}

		#region Colours
		/// <summary>
		/// Public fields: changing one on the current scheme raises no SchemaChanged, only
		/// assigning Current does. The system colours are read when a scheme is built, so a later
		/// change of system colours shows only in a scheme built after it.
		/// </summary>
		public UIColor BackgroundColor = new UIColor(SystemColors.Control);
		public UIColor BorderColor = new UIColor(SystemColors.ControlDark);

		public UIColor BarBeginColor = new UIColor(SystemColors.ControlLightLight);
		public UIColor BarEndColor = new UIColor(SystemColors.Control);
		public UIColor BarManagerBeginColor = new UIColor(SystemColors.Control);
		public UIColor BarManagerEndColor = new UIColor(SystemColors.ControlLight);
		public UIColor BarButtonNormalTextColor = new UIColor(SystemColors.ControlText);
		public UIColor BarButtonDisabledTextColor = new UIColor(SystemColors.GrayText);
		public UIColor BarButtonSealedBeginColor = new UIColor(SystemColors.ControlLight);
		public UIColor BarButtonSealedEndColor = new UIColor(SystemColors.ControlDark);
		public UIColor BarItemBorderColor = new UIColor(SystemColors.Highlight);
		public UIColor BarItemBeginSelectColor = new UIColor(SystemColors.ControlLightLight);
		public UIColor BarItemEndSelectColor = new UIColor(SystemColors.ControlLight);
		public UIColor BarItemPushedBeginColor = new UIColor(SystemColors.ControlLight);
		public UIColor BarItemPushedEndColor = new UIColor(SystemColors.ControlDark);
		public UIColor BarPointsColor = new UIColor(SystemColors.ControlDark);
		public UIColor BarPointsShadowColor = new UIColor(SystemColors.ControlLightLight);

		public UIColor ToolBarCustomButtonBeginColor = new UIColor(SystemColors.ControlLight);
		public UIColor ToolBarCustomButtonEndColor = new UIColor(SystemColors.ControlDark);
		public UIColor ToolBarCustomButtonColor = new UIColor(SystemColors.ControlText);
		public UIColor ToolBarCustomButtonShadowColor = new UIColor(SystemColors.ControlLightLight);

		public UIColor StatusBarBeginColor = new UIColor(SystemColors.ControlLightLight);
		public UIColor StatusBarMiddleColor = new UIColor(SystemColors.Control);
		public UIColor StatusBarEndColor = new UIColor(SystemColors.ControlDark);
		public UIColor StatusBarFirstLineColor = new UIColor(SystemColors.ControlDark);
		public UIColor StatusBarSecondLineColor = new UIColor(SystemColors.ControlLightLight);
		public UIColor StatusBarThirdColor = new UIColor(SystemColors.ControlLight);
		public UIColor StatusBarItemDarkColor = new UIColor(SystemColors.ControlDark);
		public UIColor StatusBarItemLightColor = new UIColor(SystemColors.ControlLightLight);

		public UIColor ComboBoxBorderColor = new UIColor(SystemColors.ControlDark);
		public UIColor ComboBoxShadowBorderColor = new UIColor(SystemColors.ControlLight);
		public UIColor ComboBoxButtonBeginColor = new UIColor(SystemColors.ControlLightLight);
		public UIColor ComboBoxButtonEndColor = new UIColor(SystemColors.Control);
		public UIColor ComboBoxItemNormalBackgroundColor = new UIColor(SystemColors.Window);
		public UIColor ComboBoxItemNormalTextColor = new UIColor(SystemColors.WindowText);
		public UIColor ComboBoxItemSelectedBackgroundColor = new UIColor(SystemColors.Highlight);
		public UIColor ComboBoxItemSelectedTextColor = new UIColor(SystemColors.HighlightText);

		public UIColor ContextMenuBeginGlyphColor = new UIColor(SystemColors.ControlLightLight);
		public UIColor ContextMenuEndGlyphColor = new UIColor(SystemColors.Control);
		public UIColor ContextMenuNormalTextColor = new UIColor(SystemColors.MenuText);
		public UIColor ContextMenuDisabledTextColor = new UIColor(SystemColors.GrayText);
		public UIColor ContextMenuSelectedTextColor = new UIColor(SystemColors.HighlightText);
		public UIColor ContextMenuSelectionBackgroundColor = new UIColor(SystemColors.Highlight);
		public UIColor ContextMenuSelectionBorderColor = new UIColor(SystemColors.Highlight);
		public UIColor ContextMenuSeparatorColor = new UIColor(SystemColors.ControlDark);

		public UIColor FloatWindowDarkColor = new UIColor(SystemColors.ControlDark);
		public UIColor FLoatWindowLightColor = new UIColor(SystemColors.ControlLightLight);

		public UIColor HeaderBeginColor = new UIColor(SystemColors.ControlLight);
		public UIColor HeaderEndColor = new UIColor(SystemColors.ControlDark);

		public UIColor NavigationButtonGotColorOne = new UIColor(SystemColors.ControlLightLight);
		public UIColor NavigationButtonGotColorTwo = new UIColor(SystemColors.ControlLight);
		public UIColor NavigationButtonLostColorOne = new UIColor(SystemColors.Control);
		public UIColor NavigationButtonLostColorTwo = new UIColor(SystemColors.ControlDark);
		public UIColor NavigationButtonSelectedColorOne = new UIColor(SystemColors.ControlLight);
		public UIColor NavigationButtonSelectedColorTwo = new UIColor(SystemColors.Highlight);
		public UIColor NavigationPaneBackColorOne = new UIColor(SystemColors.Control);
		public UIColor NavigationPaneBackColorTwo = new UIColor(SystemColors.ControlLight);
		public UIColor NavigationPaneItemBackColor = new UIColor(SystemColors.Window);
		public UIColor NavigationPaneItemGotColorOne = new UIColor(SystemColors.ControlLightLight);
		public UIColor NavigationPaneItemGotColorTwo = new UIColor(SystemColors.ControlLight);
		public UIColor NavigationPaneItemLostColorOne = new UIColor(SystemColors.Control);
		public UIColor NavigationPaneItemLostColorTwo = new UIColor(SystemColors.ControlDark);
		public UIColor NavigationPaneItemSelectedColorOne = new UIColor(SystemColors.ControlLight);
		public UIColor NavigationPaneItemSelectedColorTwo = new UIColor(SystemColors.Highlight);
		public UIColor NavigationSplitterBeginColor = new UIColor(SystemColors.ControlLight);
		public UIColor NavigationSplitterEndColor = new UIColor(SystemColors.ControlDark);
		public UIColor NavigationSplitterPointOneColor = new UIColor(SystemColors.ControlLightLight);
		public UIColor NavigationSplitterPointTwoColor = new UIColor(SystemColors.ControlDarkDark);
		public UIColor NavigationSplitterPointThreeColor = new UIColor(SystemColors.ControlDark);
		#endregion

		#region Fonts
		/// <summary>
		/// The two bold fonts are new Font objects for each scheme; the others come straight from
		/// SystemFonts.
		/// </summary>
		public Font ContextMenuTextFont = SystemFonts.MenuFont;
		public Font HeaderTextFont = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
		public Font NavigationButtonTextFont = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
		public Font NavigationPaneItemFont = SystemFonts.DefaultFont;
		#endregion

		#region Sizes
		public int HeaderHeight = 24;
		public int NavigationButtonHeight = 32;
		public int NavigationToolBarHeight = 32;
		public int NavigationSplitterHeight = 7;
		public int NavigationPaneBorderWidth = 1;
		public int NavigationPaneItemBorderWidth = 1;
		public int NavigationPaneItemHeaderHeight = 24;
		public int ContextMenuGlyphWidth = 24;
		public int ContextMenuTextIdent = 32;
		public int ContextMenuTextPostIdent = 24;

		/// <summary>
		/// A context menu item is the text height plus padding, never lower than 22.
		/// </summary>
		public int GetContextMenuItemHeight(int textHeight)
		{
			// Text 13 high gives 20, raised to 22; text 18 high gives 25.
			return Math.Max(textHeight + 7, 22);
		}
		#endregion
	}
}
