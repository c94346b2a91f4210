/*
 * Extends UIPaneBase with a UIDataActionBase. Setting Action calls Done on the previous action,
 * then gives the new one the parent UI and calls Init; disposing clears the action the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelriDor
{
	/// <remarks>
	/// Should be used to display data for selection.
	/// </remarks>
	public class UIPaneData : PelriDor.UIPaneBase
	{
		private System.ComponentModel.IContainer components;
		private UIDataActionBase m_Action;
        
		public UIPaneData()
		{
			InitControl();
			InitializeComponent();
		}
        
		/// <summary>
		/// base(parent) passes the UI on, while the parameterless constructor relies on the base
		/// one, which creates its own UI.
		/// </summary>
		public UIPaneData(UI parent) : base(parent)
		{
			InitControl();
			InitializeComponent();
		}

		/// <remarks>
		/// Returns or sets the action of the UIPaneData
		/// </remarks>
		public UIDataActionBase Action
		{
			get{return m_Action;}
			set
			{
				// Locking on the instance keeps concurrent assignments from interleaving the Done
				// and Init calls.
				lock(this)
				{
					if(m_Action != null)
					{
						m_Action.Done();
					}
					m_Action = value;
					if(m_Action != null)
					{
						m_Action.SetParent(m_Parent);
						m_Action.Init();
					}
				}
			}
		}

        private void InitControl()
		{
			TabStop = false;

			Name = "UIPaneData";
        }

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(Action != null)
				{
					// Goes through the setter so the current action's Done runs.
					Action = null;
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs after InitControl, so the Name assigned here replaces the one set there.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// m_Header
			// 
			this.m_Header.Name = "m_Header";
			this.m_Header.Size = new System.Drawing.Size(934, 24);
			// 
			// m_Panel
			// 
			this.m_Panel.Name = "m_Panel";
			this.m_Panel.Size = new System.Drawing.Size(800, 600);
			// 
			// UIDataPane
			// 
			this.Name = "UIDataPane";
			this.Size = new System.Drawing.Size(936, 536);
		}
	}
}
