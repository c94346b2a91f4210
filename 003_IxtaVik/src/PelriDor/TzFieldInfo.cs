/*
 * Carries one grid column between the grid and the field list: its name, description, width,
 * owning grid and a dropped-here flag.
 */
using System;

namespace PelriDor {
	internal class TzFieldInfo {

		public int Width;
		public TzGrid Grid;
		public string Name = String.Empty;
		public string Description = String.Empty;
		public bool IsMoved;

		public TzFieldInfo(string name, string description, int width, TzGrid grid) {
			Name = name;
			Description = description;
			Width = width;
			Grid = grid;
		}
	}
}
