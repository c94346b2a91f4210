/*
 * Design-time support for the bar framework. When a UIBarManager is first dropped on a form,
 * BarManagerDisigner makes the root form its parent and creates four edge containers inside one
 * component-change notification, and it destroys those containers when the designer is disposed.
 * UIBarDesigner adds context verbs that create a tool item and register it both in the bar's item
 * list and in the design container. UIContextMenuDesigner suppresses design-time adornments. Two
 * type editors build or reuse a container for a manager property and open a modal dialog over a
 * combo-box item collection.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PelriDor
{
	public class BarManagerDisigner : ComponentDesigner
	{
		/// <summary>
		/// Set in Initialize from the designed component; every later member assumes it is a
		/// UIBarManager.
		/// </summary>
		private UIBarManager m_Manager;
		
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize (component);
			m_Manager = component as UIBarManager;
		}
		
		[System.Obsolete]
		public override void OnSetComponentDefaults()
		{
			base.OnSetComponentDefaults ();
			
			IDesignerHost host	= GetService(typeof(IDesignerHost)) as IDesignerHost;
			IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			// The root component is cast to Form, so a manager placed on a root that is not a Form
			// gets a null parent.
			Form parent				= host.RootComponent as Form;
			
			// Bracketing the edits with OnComponentChanging and OnComponentChanged tells the
			// designer the form changed, so the new parent and containers are recorded for undo
			// and code serialization.
			changeService.OnComponentChanging(parent, null);
			
			m_Manager.Parent		= parent;
			
			// Containers are created in the order top, bottom, left, right, each under its
			// property name as the site name.
			m_Manager.TopContainer	= CreateContainer(host, parent, "TopContainer");
			m_Manager.BottomContainer = CreateContainer(host, parent, "BottomContainer");
			m_Manager.LeftContainer = CreateContainer(host, parent, "LeftContainer");
			m_Manager.RightContainer = CreateContainer(host, parent, "RightContainer");
			
			changeService.OnComponentChanged(parent, null,null,null);
			

		}
		
		protected override void Dispose(bool disposing)
		{
			// Each existing edge container is removed through the host, which takes it off the
			// design surface along with the manager.
			IDesignerHost host	= GetService(typeof(IDesignerHost)) as IDesignerHost;
			if(m_Manager.TopContainer != null)
			{
				host.DestroyComponent(m_Manager.TopContainer);
			}
			
			if(m_Manager.BottomContainer != null)
			{
				host.DestroyComponent(m_Manager.BottomContainer);
			}
			
			if(m_Manager.LeftContainer != null)
			{
				host.DestroyComponent(m_Manager.LeftContainer);
			}
			
			if(m_Manager.RightContainer != null)
			{
				host.DestroyComponent(m_Manager.RightContainer);
			}
			
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// Maps the property name to a bar position and field name, then sites the container in the
		/// designer's container under that name. A name outside the four cases leaves the default
		/// UIBarContainer created on the first line.
		/// </summary>
		private UIBarContainer CreateContainer(IDesignerHost Host, Form Owner, string name)
		{
			UIBarContainer container = new UIBarContainer();

			switch(name)
			{
				case "TopContainer":
					container						=	new UIBarContainer(UIBarPosition.Top);
					container.Name					=	"m_topContainer";
					break;
				case "BottomContainer":
					container						=	new UIBarContainer(UIBarPosition.Bottom);
					container.Name					=	"m_bottomContainer";
					break;
				case "LeftContainer":
					container						=	new UIBarContainer(UIBarPosition.Left);
					container.Name					=	"m_rightContainer";
					break;
				case "RightContainer":
					container						=	new UIBarContainer(UIBarPosition.Right);
					container.Name					=	"m_rightContainer";
					break;
			}

			// Adding through Host.Container gives the container a site, so the designer tracks it
			// as a component.
			Host.Container.Add(container, name);
			container.SendToBack();

			return container;
		}
	}

	public class UIBarDesigner : ControlDesigner
	{
		#region Constructors and Destructors
		public UIBarDesigner()
		{
		}
		#endregion
		
		#region Properties
		public override DesignerVerbCollection Verbs
		{
			get
			{
				// A new verb collection is built on every read, and each verb's handler creates
				// one item on the designed bar.
				return new DesignerVerbCollection
					(new DesignerVerb[]{new DesignerVerb("Add ToolButton", 
										 new EventHandler(OnAddToolButtonClicked)),
										 new DesignerVerb("Add DropDownButton", 
										 new EventHandler(OnAddDropDownButtonClicked)),
										 new DesignerVerb("Add ToolComboBox", 
										 new EventHandler(OnAddToolComboBoxClicked)),
										 new DesignerVerb("Add Separator", 
										 new EventHandler(OnAddSeparator))});
			}
		}
		#endregion

		#region Methods
		
		/// <summary>
		/// Every Add handler follows the same two steps: append the new item to the bar's Items,
		/// then add it to the bar's site container so the designer sites and serializes it. The
		/// designed component must be a sited UIBarBase.
		/// </summary>
		private void OnAddToolButtonClicked(object sender, System.EventArgs  e)
		{
			UIToolButton o = new UIToolButton();
			(Component as UIBarBase).Items.Add(o);
			(Component as UIBarBase).Site.Container.Add(o);
		}
		
		private void OnAddDropDownButtonClicked(object sender, System.EventArgs  e)
		{
			UIDropDownButton o = new UIDropDownButton("drp");
			(Component as UIBarBase).Items.Add(o);
			(Component as UIBarBase).Site.Container.Add(o);
		}
		
		private void OnAddToolComboBoxClicked(object sender, System.EventArgs  e)
		{
			UIToolComboBox o = new UIToolComboBox();
			(Component as UIBarBase).Items.Add(o);
			(Component as UIBarBase).Site.Container.Add(o);
		}
		
		private void OnAddSeparator(object sender, System.EventArgs  e)
		{
			UIToolSeparator o = new UIToolSeparator();
			(Component as UIBarBase).Items.Add(o);
			(Component as UIBarBase).Site.Container.Add(o);
		}
		#endregion 
	}

	public class UIContextMenuDesigner : ControlDesigner
	{
		public UIContextMenuDesigner()
		{
		}
		
		/// <summary>
		/// This is left empty and does not call the base, so no design-time adornments are painted
		/// over the context menu.
		/// </summary>
		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
		}
	}

	public class UIBarContainerEditor: UITypeEditor
	{
		#region Methods
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// The DropDown style only makes the property grid show a drop-down arrow; EditValue
			// opens no drop-down and returns at once.
			return UITypeEditorEditStyle.DropDown;
		}
		
		/// <summary>
		/// Builds a container for the manager property being edited when it has none, or takes the
		/// existing one. It then registers the container in the manager's design container and,
		/// when the manager has a parent, in that parent's controls. The context instance must be a
		/// sited UIBarManager.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			UIBarContainer container;
			UIBarManager manager	=	(context.Instance as UIBarManager);
			if(value == null)
			{
				// The property's display name selects position, field name and dock side. For
				// example, editing BottomContainer yields a container at UIBarPosition.Bottom
				// docked to the bottom edge. An unknown name gives a bare container with no
				// manager set.
				switch(context.PropertyDescriptor.DisplayName)
				{
					case "TopContainer":
						container					=	new UIBarContainer(UIBarPosition.Top);
						container.Name				=	"m_topContainer";
						container.Dock				=	DockStyle.Top;
						container.BarManager		=	manager;
						break;
					case "LeftContainer":
						container					=	new UIBarContainer(UIBarPosition.Left);
						container.Name				=	"m_leftContainer";
						container.Dock				=	DockStyle.Left;
						container.BarManager		=	manager;
						break;
					case "RightContainer":
						container					=	new UIBarContainer(UIBarPosition.Right);
						container.Name				=	"m_rightContainer";
						container.Dock				=	DockStyle.Right;
						container.BarManager		=	manager;
						break;
					case "BottomContainer":
						container					=	new UIBarContainer(UIBarPosition.Bottom);
						container.Name				=	"m_bottomContainer";
						container.Dock				=	DockStyle.Bottom;
						container.BarManager		=	manager;
						break;
					default:
						container					=	new UIBarContainer();
						break;
				}
			}
			else
			{
				container							=	value as UIBarContainer;
			}

			manager.Site.Container.Add(container);
			
			if(manager.Parent != null)
			{
				manager.Parent.Controls.Add(container);
			}

			return container;
		}
		#endregion
	}

	public class UIComboBoxItemColectionEditor: UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			// The dialog works on the collection passed in, and the same instance is returned, so
			// the edit result is whatever the form did to that instance.
			frmComboBoxItemCollectionEditor form = new frmComboBoxItemCollectionEditor(value as UIComboBoxItemsCollection);
			
			editorService.ShowDialog(form);
			
			return value;
		}
	}

}
