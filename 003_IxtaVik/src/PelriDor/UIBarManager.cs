/*
 * Lays out up to four bar containers docked on the top, left, bottom and right edges of a parent
 * control, and keeps one menu bar, a status bar and an action alongside them. Assigning a
 * container or the parent runs InitializeAll, which docks each container into the parent, forwards
 * container resizes to the manager's Resize event and lays everything out through UpdateControl.
 * Changing the parent first undoes all this on the old parent with DeInitializeAll. Bars are
 * routed to a container by their Position. As an application message filter, the manager also
 * turns key presses on the parent's form into menu hot keys and shortcuts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;


namespace PelriDor
{
   [Designer(typeof(BarManagerDisigner))]
   public class UIBarManager : Component, IMessageFilter
   {
      #region компоненты
      /// <summary>
      /// Created in InitializeComponent and disposed with the manager.
      /// </summary>
      private Container components = null;
      #endregion


      #region параметры
      /// <summary>
      /// The control the containers are docked into; while it is null, InitializeAll does nothing.
      /// </summary>
      private Control m_parent;
      private UIManagerActionBase m_Action;
      private UIMenuBar m_menu;
      private UIStatusBar m_statusBar;
      private UIBarContainer m_topContainer;
      private UIBarContainer m_leftContainer;
      private UIBarContainer m_rightContainer;
      private UIBarContainer m_bottomContainer;
      private string m_name;
      #endregion

      #region конструктор/деструктор
      /// <summary>
      /// There is no parent yet, so the containers are laid out only once Parent is set.
      /// </summary>
      public UIBarManager()
      {
         //
         // Required for Windows.Forms Class Composition Designer support
         //
         InitializeComponent();
      }

      public UIBarManager(Control parent)
      {
         //
         // Required for Windows.Forms Class Composition Designer support
         //
         InitializeComponent();
         Parent = parent;
         // This runs again after the Parent setter's own pass. Handlers are removed before they
         // are added, so each one stays subscribed only once.
         InitializeAll();
      }

      public UIBarManager(IContainer container)
      {
         //
         // Required for Windows.Forms Class Composition Designer support
         //
         container.Add(this);
         InitializeComponent();
      }
      #endregion

      #region свойства Container
      public UIBarContainer TopContainer 
      {
         get{ return m_topContainer; }
         set 
         {
            // The value must not be null, because its BarManager is set right away. This lets the
            // container know its owning manager before it is docked.
            m_topContainer = value;
            m_topContainer.BarManager = this;
            // InitializeAll replaces the Resize and SchemaChanged handlers on every call, so
            // each subscription is held only once.
            InitializeAll();
         }
      }
      public UIBarContainer LeftContainer 
      {
         get{ return m_leftContainer; }
         set
         {
            m_leftContainer = value;
            m_leftContainer.BarManager = this;
            InitializeAll();
         }
      }
      public UIBarContainer RightContainer 
      {
         get{ return m_rightContainer; }
         set 
         {
            m_rightContainer = value;
            m_rightContainer.BarManager = this;
            InitializeAll();
         }
      }
      public UIBarContainer BottomContainer 
      {
         get{ return m_bottomContainer; }
         set 
         {
            m_bottomContainer = value;
            m_bottomContainer.BarManager = this;
            InitializeAll();
         }
      }

      /// <summary>
      /// Replacing the action first ends the old one with Done. The new action is bound and
      /// initialized only when the parent is a UI. Otherwise it is stored without Init, and a later
      /// Parent change does not initialize it.
      /// </summary>
      public UIManagerActionBase Action
      {
         get { return m_Action; }
         set 
         {
            if(m_Action != null)
               m_Action.Done();

            m_Action = value;

            UI parent = m_parent as UI;
            if(m_Action != null && parent != null)
            {
               m_Action.SetParent(parent);
               m_Action.Init();
            }
         }
      }
      [Browsable(false)]
      public UIMenuBar Menu {get{ return m_menu; }}
      [Browsable(false)] 
      public UIStatusBar StatusBar {get{ return m_statusBar; }}
      [RefreshProperties(RefreshProperties.All)]
      public Control Parent 
      {
         get { return m_parent; }
         set 
         {
            // Re-assigning the same parent does nothing. A different parent first has the
            // containers and handlers removed from the old one.
            if(m_parent != null)
            {
               if(m_parent.Equals(value))
                  return;
               DeInitializeAll();
            }
            m_parent = value;

            // With a null parent, InitializeAll returns at once and the manager stays detached.
            InitializeAll();
         }
      }
      public string Name 
      {
         get { return m_name; }
         set 
         {
            // Containers present now get derived names, so "Main" gives "Main_topContainer".
            // Containers assigned later keep their own names.
            m_name = value;
            if( m_topContainer != null )
               m_topContainer.Name = this.Name + "_topContainer";
            if( m_leftContainer != null )
               m_leftContainer.Name = this.Name + "_leftContainer";
            if( m_rightContainer != null )
               m_rightContainer.Name = this.Name + "_rightContainer";
            if( m_bottomContainer != null )
               m_bottomContainer.Name = this.Name + "_bottomContainer";
         }
      }
      #endregion
      #region Events
      void SetEvents(bool flag)
      {
      }

      /// <summary>
      /// Backing delegate for Resize; the accessors combine and remove handlers by hand.
      /// </summary>
      private event EventHandler resizeHandlers = null;
      public event EventHandler Resize
      {
         add
         {
            resizeHandlers = (EventHandler)Delegate.Combine(resizeHandlers,value);
         }
         remove
         {
            resizeHandlers = (EventHandler)Delegate.Remove(resizeHandlers,value);
         }
      }
      /// <summary>
      /// Forwards any container's Resize to the manager's subscribers, with the container as
      /// sender.
      /// </summary>
      private void InvokeResizing(object sender, EventArgs args)
      {
         if(resizeHandlers != null)
            resizeHandlers(sender, args);
      }
      #endregion
      #region имя и размер в Point из vector2
      /// <summary>
      /// Picks the edge where a rectangle should dock by comparing its position with container
      /// edges offset by the form's Top or Left. Tests run top, left, bottom, right, and the first
      /// match wins. For example, TopContainer.Bottom 50 and form Top 100 give 150, so a rectangle
      /// with Y up to 150 docks on top. Right is reached half a rectangle width early: Left 700,
      /// form Left 100 and width 200 give 700, so an X of 700 or more docks right.
      /// </summary>
      public UIBarPosition GetBarFromPoints(Rectangle frmRectangle, out int dockLine)
      {
         // The form is taken from the top container, or from the parent when there is none.
         Form frm = TopContainer != null ? TopContainer.FindForm() : (m_parent != null ? m_parent.FindForm() : null);
         // Without a form there is nothing to measure against, so no edge is chosen.
         if(frm == null)
         {
            dockLine = 0;
            return UIBarPosition.None;
         }

         if(TopContainer != null && TopContainer.Bottom + frm.Top >= frmRectangle.Y)
         {
            dockLine = TopContainer.GetMaxDockLine(null);
            return UIBarPosition.Top;
         }

         if(LeftContainer != null && LeftContainer.Right + frm.Left >= frmRectangle.X)
         {
            dockLine = LeftContainer.GetMaxDockLine(null);
            return UIBarPosition.Left;
         }

         if(BottomContainer != null && BottomContainer.Top + frm.Top <= frmRectangle.Y)
         {
            dockLine = 0;
            return UIBarPosition.Bottom;
         }
         if(RightContainer != null && RightContainer.Left - frmRectangle.Width/2 + frm.Left <= frmRectangle.X)
         {
            dockLine = RightContainer.GetMaxDockLine(null);
            return UIBarPosition.Right;
         }

         dockLine = 0;
         return UIBarPosition.None;
      }
      #endregion
      #region при добавлении и удалении
      /// <summary>
      /// Each container starts with zero thickness at its edge and gets a dock line height: 25 for
      /// top and bottom, 35 for the sides. It is then added to the parent's Controls, docked and
      /// sent to the back, so it takes the parent's edge ahead of the parent's other docked
      /// controls.
      /// </summary>
      private void InitializeAll()
      {
         if(m_parent == null) return;

         if(TopContainer != null)
         {
					m_topContainer.Location =  new Point(0, 0);
					m_topContainer.Size = new Size(m_parent.Width, 0);
					m_topContainer.DockLineHeight = 25;
					m_parent.Controls.Add(m_topContainer);

					m_topContainer.Dock = DockStyle.Top;
					m_topContainer.SendToBack();

					TopContainer.Resize -= new System.EventHandler(InvokeResizing);
					TopContainer.Resize += new System.EventHandler(InvokeResizing);
         }

         if(LeftContainer != null)
         {
					m_leftContainer.Location =  new Point(0, 0);
					m_leftContainer.Size = new Size(0, m_parent.Height);
					m_leftContainer.DockLineHeight = 35;
					m_parent.Controls.Add(m_leftContainer);

					m_leftContainer.Dock = DockStyle.Left;
					m_leftContainer.SendToBack();

					LeftContainer.Resize -= new System.EventHandler(InvokeResizing);
					LeftContainer.Resize += new System.EventHandler(InvokeResizing);
         }
         if(RightContainer != null)
         {
					m_rightContainer.Location =  new Point(m_parent.Width, 0);
					m_rightContainer.Size = new Size(0, m_parent.Height);
					m_rightContainer.DockLineHeight = 35;
					m_parent.Controls.Add(m_rightContainer);

					m_rightContainer.Dock = DockStyle.Right;
					m_rightContainer.SendToBack();

					RightContainer.Resize -= new System.EventHandler(InvokeResizing);
					RightContainer.Resize += new System.EventHandler(InvokeResizing);
         }
         if(BottomContainer != null)
         {
					m_bottomContainer.Location =  new Point(0, m_parent.Height);
					m_bottomContainer.Size = new Size(m_parent.Width, 0);
					m_bottomContainer.DockLineHeight = 25;
					m_parent.Controls.Add(m_bottomContainer);

					m_bottomContainer.Dock = DockStyle.Bottom;
					m_bottomContainer.SendToBack();

					BottomContainer.Resize -= new System.EventHandler(InvokeResizing);
					BottomContainer.Resize += new System.EventHandler(InvokeResizing);
         }

         UpdateControl();
         // SchemaChanged is accessed through the type, so it is a static event, and it keeps a
         // reference to the manager until DeInitializeAll removes the handler.
         UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
         UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
         m_parent.Resize -= new EventHandler(m_parent_SizeChanged);
         m_parent.Resize += new EventHandler(m_parent_SizeChanged);
      }

      private void DeInitializeAll()
      {
         // The schema handler is dropped even when there is no parent, before the early return.
         UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
         if(m_parent == null) return;

         if(TopContainer != null)
         {
            TopContainer.Resize -= new System.EventHandler(InvokeResizing);
            if(m_parent.Controls.Contains(TopContainer))
               m_parent.Controls.Remove(TopContainer);
         }

         if(LeftContainer != null)
         {
            LeftContainer.Resize -= new System.EventHandler(InvokeResizing);
            m_parent.Controls.Remove(LeftContainer);
         }
         if(RightContainer != null)
         {
            RightContainer.Resize -= new System.EventHandler(InvokeResizing);
            m_parent.Controls.Remove(RightContainer);
         }
         if(BottomContainer != null)
         {
            BottomContainer.Resize -= new System.EventHandler(InvokeResizing);
            m_parent.Controls.Remove(BottomContainer);
         }

         // The containers stay assigned and keep their BarManager; only their link to this parent
         // is cut.
         m_parent.Resize -= new EventHandler(m_parent_SizeChanged);
      }
      #endregion

      #region вспомогательные
      /// <summary>
      /// Finds a control whose type is exactly UIBarContainer, so subclasses do not match, at the
      /// given position and owned by this manager. Returns null if there is no such control or no
      /// parent.
      /// </summary>
      private UIBarContainer GetBarContainerFromParent(UIBarPosition barPos)
      {
         if(m_parent == null) return null;
         for(int i=0; i < m_parent.Controls.Count; i++)
            if(m_parent.Controls[i].GetType().Equals(typeof(UIBarContainer)) 
               &&((m_parent.Controls[i] as UIBarContainer).Position == barPos)
               &&((m_parent.Controls[i] as UIBarContainer).BarManager != null)
               &&((m_parent.Controls[i] as UIBarContainer).BarManager.Equals(this)))
               return m_parent.Controls[i] as UIBarContainer;

         return null;
      }
      #endregion

      #region при работе с элементами
      public void SetStatusBar(UIStatusBar bar)
      {
         // Passing the same bar again does nothing; any other bar, null included, replaces the
         // current one.
         if(m_statusBar != null && m_statusBar.Equals(bar))
            return;

         m_statusBar = bar;
      }
      public void RemoveStatusBar()
      {
         m_statusBar = null;
      }
      public void SetMenuBar(UIMenuBar bar)
      {
         if(m_menu != null && m_menu.Equals(bar))
            return;
         // Only one menu bar is allowed. Passing a different bar while one is set throws
         // ArgumentException, so call RemoveMenuBar first to swap.
         if(m_menu != null)throw new ArgumentException("Only one menu bar can be added to bar manager");
         m_menu = bar;
      }
      public void RemoveMenuBar()
      {
         m_menu = null;
      }

      /// <summary>
      /// Routes the bar to the container for its Position, and any other position is ignored. The
      /// matching container must already be assigned.
      /// </summary>
      public void AddBar(UIBarBase bar)
      {
         switch(bar.Position)
         {
            case UIBarPosition.Left:
               LeftContainer.Items.Add(bar);
               break;
            case UIBarPosition.Right:
               RightContainer.Items.Add(bar);
               break;
            case UIBarPosition.Top:
               TopContainer.Items.Add(bar);
               break;
            case UIBarPosition.Bottom:
               BottomContainer.Items.Add(bar);
               break;
         }
      }
      /// <summary>
      /// Finds the bar by its current Position, so the bar must still hold the position it was
      /// added with.
      /// </summary>
      public void RemoveBar(UIBarBase bar)
      {
         switch(bar.Position)
         {
            case UIBarPosition.Left:
               LeftContainer.Items.Remove(bar);
               break;
            case UIBarPosition.Right:
               RightContainer.Items.Remove(bar);
               break;
            case UIBarPosition.Top:
               TopContainer.Items.Remove(bar);
               break;
            case UIBarPosition.Bottom:
               BottomContainer.Items.Remove(bar);
               break;
         }
      }

      public void AddMenu(UIBarPosition position)
      {
         // Needs an existing menu bar. Its Position is overwritten before it is routed the same
         // way as AddBar.
         m_menu.Position = position;
         switch(m_menu.Position)
         {
            case UIBarPosition.Left:
               LeftContainer.Items.Add(m_menu);
               break;
            case UIBarPosition.Right:
               RightContainer.Items.Add(m_menu);
               break;
            case UIBarPosition.Top:
               TopContainer.Items.Add(m_menu);
               break;
            case UIBarPosition.Bottom:
               BottomContainer.Items.Add(m_menu);
               break;
         }
      }
      public void AddMenu()
      {
         // Creates a default menu bar named "MenuBar" when none is set, assigning the field
         // directly rather than through SetMenuBar. The menu is then added at its current
         // Position.
         if(m_menu == null)
         {
            m_menu = new UIMenuBar();
            m_menu.Name = "MenuBar";
         }
         switch(m_menu.Position)
         {
            case UIBarPosition.Left:
               LeftContainer.Items.Add(m_menu);
               break;
            case UIBarPosition.Right:
               RightContainer.Items.Add(m_menu);
               break;
            case UIBarPosition.Top:
               TopContainer.Items.Add(m_menu);
               break;
            case UIBarPosition.Bottom:
               BottomContainer.Items.Add(m_menu);
               break;
         }
      }
      public void RemoveMenu()
      {
         // Removes the menu from the container for its current Position; m_menu must be set.
         switch(m_menu.Position)
         {
            case UIBarPosition.Left:
               LeftContainer.Items.Remove(m_menu);
               break;
            case UIBarPosition.Right:
               RightContainer.Items.Remove(m_menu);
               break;
            case UIBarPosition.Top:
               TopContainer.Items.Remove(m_menu);
               break;
            case UIBarPosition.Bottom:
               BottomContainer.Items.Remove(m_menu);
               break;
         }
      }
      #endregion
      #region Update
      /// <summary>
      /// Positions the containers by hand: top and bottom span the parent's width, and the sides
      /// fill the height between them. Each container's Resize forwarding is detached and its
      /// changes are bracketed by BeginUpdate/EndUpdate, so this layout raises no manager Resize.
      /// Forwarding is reattached at the end. A parent is needed, and InitializeAll and the parent
      /// resize handler both provide one.
      /// </summary>
      public void UpdateControl()
      {
         SetEvents(false);
         if(TopContainer != null)
         {
            TopContainer.Resize -= new System.EventHandler(InvokeResizing);
            TopContainer.BeginUpdate();

            TopContainer.Location = new Point(0, 0);
            TopContainer.Width = m_parent.Width;
         }
         if(BottomContainer != null)
         {
            BottomContainer.Resize -= new System.EventHandler(InvokeResizing);
            BottomContainer.BeginUpdate();

            BottomContainer.Location = new Point(0, m_parent.ClientRectangle.Bottom - BottomContainer.Height);
            BottomContainer.Width = m_parent.Width;
         }
         if(LeftContainer != null)
         {
            LeftContainer.Resize -= new System.EventHandler(InvokeResizing);
            LeftContainer.BeginUpdate();

            // Top and bottom are placed first because the sides start at TopContainer.Bottom. For
            // example, parent height 600, top 50 and bottom 30 give the side containers Y 50 and
            // height 520.
            if(TopContainer != null)
            {
               LeftContainer.Location = new Point(0, TopContainer.Bottom);
               if(BottomContainer != null)
                  LeftContainer.Height = m_parent.Height - TopContainer.Height - BottomContainer.Height;
               else
                  LeftContainer.Height = m_parent.Height - TopContainer.Height;
            }
            else
            {
               LeftContainer.Location = new Point(0, 0);
               LeftContainer.Height = m_parent.Height;
            }
         }
         if(RightContainer != null)
         {
            RightContainer.Resize -= new System.EventHandler(InvokeResizing);
            RightContainer.BeginUpdate();

            if(TopContainer != null)
            {
               // The right container sits flush with the parent's client right edge: client width
               // 800 and container width 40 give X 760.
               RightContainer.Location = new Point(m_parent.ClientRectangle.Right - RightContainer.Width, TopContainer.Bottom);
               if(BottomContainer != null)
                  RightContainer.Height = m_parent.Height - TopContainer.Height - BottomContainer.Height;
               else
                  RightContainer.Height = m_parent.Height - TopContainer.Height;
            }
            else
            {
               RightContainer.Location = new Point(m_parent.ClientRectangle.Right - RightContainer.Width, 0);
               RightContainer.Height = m_parent.Height;
            }
         }


         if(TopContainer != null)
         {
            TopContainer.EndUpdate();
            TopContainer.Resize += new System.EventHandler(InvokeResizing);
         }
         if(BottomContainer != null)
         {
            BottomContainer.EndUpdate();
            BottomContainer.Resize += new System.EventHandler(InvokeResizing);
         }
         if(RightContainer != null)
         {
            RightContainer.EndUpdate();
            RightContainer.Resize += new System.EventHandler(InvokeResizing);
         }
         if(LeftContainer != null)
         {
            LeftContainer.EndUpdate();
            LeftContainer.Resize += new System.EventHandler(InvokeResizing);
         }
         SetEvents(true);
      }
      #endregion

      #region Properties
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            // The containers are removed from the parent and the message filter is dropped before
            // the containers themselves are disposed.
            DeInitializeAll();
            Application.RemoveMessageFilter(this);
            if(TopContainer != null)
               TopContainer.Dispose();
            if(LeftContainer != null)
               LeftContainer.Dispose();
            if(RightContainer != null)
               RightContainer.Dispose();
            if(BottomContainer != null)
               BottomContainer.Dispose();
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #endregion

      #region Design
      #region Initialize
      /// <summary>
      /// Runs in every constructor. It sets a default action without calling its Init and adds this
      /// manager as an application-wide message filter. Every key message of the application then
      /// passes through PreFilterMessage until Dispose.
      /// </summary>
      private void InitializeComponent()
      {
         m_Action = new UIManagerActionBase();
         //
         // UIBarManager
         //
         components = new System.ComponentModel.Container();
         Application.AddMessageFilter(this);
      }
      #endregion
      #region Events
      /// <summary>
      /// Repaints every assigned container when the shared schema changes.
      /// </summary>
      private void UISchema_SchemaChanged()
      {
         if(TopContainer != null)
            TopContainer.Refresh();
         if(LeftContainer != null)
            LeftContainer.Refresh();
         if(RightContainer != null)
            RightContainer.Refresh();
         if(BottomContainer != null)
            BottomContainer.Refresh();
      }
      /// <summary>
      /// A parent resize re-runs the manual layout.
      /// </summary>
      private void m_parent_SizeChanged(object sender, EventArgs e)
      {
         UpdateControl();
      }
      /// <summary>
      /// Keys pressed in the parent's form: Alt with a menu button's hot key opens its menu, an
      /// item's Shortcut clicks it.
      /// </summary>
      public bool PreFilterMessage(ref Message m)
      {
         Control target = Control.FromChildHandle(m.HWnd);
         // Only key-down (0x0100) and system key-down (0x0104) messages aimed at controls on the
         // parent's own form are handled. Everything else returns false and passes on unchanged.
         if((m.Msg != 0x0100 && m.Msg != 0x0104) || m_menu == null || m_parent == null || target == null || target.FindForm() != m_parent.FindForm()) //WM_KEYDOWN, WM_SYSKEYDOWN
            return false;
         // WParam holds the virtual key code. For letters this equals the upper-case character, so
         // Keys.F is 70, which is 'F'.
         Keys key = (Keys)(int)m.WParam;
         for(int i = 0; i < m_menu.Items.Count; i++)
         {
            UIMenuButton button = m_menu.Items[i] as UIMenuButton;
            if(button == null)
               continue;
            // A system key-down with a button's hot key opens that button's menu as if it were
            // pressed. Returning true stops the message.
            if(m.Msg == 0x0104 && button.HotKey.ToUpper() == ((char)key).ToString())
            {
               button.OnMouseDown(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
               button.JustOpen = false;
               return true;
            }
            // The key is combined with the modifiers held at this moment, so S with Ctrl gives
            // Keys.S | Keys.Control, and searched in this button's items. Buttons are tried in
            // order, each hot key before its shortcuts, and the first hit wins.
            UIMenuItem item = FindShortcut(button.Items, key | Control.ModifierKeys);
            if(item != null)
            {
               item.OnClick(EventArgs.Empty);
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Depth-first search in which each item is checked before its inner menu. The first matching
      /// item is returned, or null when nothing matches.
      /// </summary>
      private static UIMenuItem FindShortcut(UIContextMenuItemsCollection items, Keys keys)
      {
         for(int i = 0; i < items.Count; i++)
         {
            if((Keys)items[i].Shortcut == keys)
               return items[i];
            UIMenuItem inner = items[i].HasInnerMenu ? FindShortcut(items[i].Items, keys) : null;
            if(inner != null)
               return inner;
         }
         return null;
      }
      #endregion
      #endregion
   }
}
