/*
 * Defines the bindable side menu item. The base class holds order, label, icon, badge, display
 * rule and an optional navigation target type. A generic form fixes that target to a view model
 * type, and an empty subclass serves as a title. Setters go through SetProperty so bound views are
 * notified. The image URL and HasBadge are derived from other properties rather than stored.
 */
using System;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;
using static System.Enum;


namespace Global.Core.Domains.SideMenu
{
	public class MenuItemModel<T> : MenuItemModel where T : MvxViewModel
	{
		public MenuItemModel () : this (typeof(T), null)
		{}

		public MenuItemModel (object navigationTargetParameters) : this (typeof(T), navigationTargetParameters) {}

		private MenuItemModel (Type targetType, object navigationTargetParameters) : base (typeof(T), navigationTargetParameters) {}
	}

	public class MenuTitleItemModel : MenuItemModel
	{
	}

	public class MenuItemModel : MvxNotifyPropertyChanged, IAutomationTestTagging
	{
	    private MenuItemDisplay _menuItemDisplay = MenuItemDisplay.Always;

	    private object _label;

		private readonly Type _type;

		private MenuItemIcon _menuItemIcon;

		private string _badge;

		private readonly object _navigationTargetParameters;

        #region Properties

        public int Order { get; set; }

		public int SubOrder { get; set; }

        public int ProviderId { get; set; }

        public object Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value, "Label"); }
        }

        public Type Type => _type;

        public MenuItemType MenuItemType { get; set; }

        public MenuItemIcon MenuItemIcon
        {
            get { return _menuItemIcon; }
            set { SetProperty(ref _menuItemIcon, value, "MenuItemIcon"); }
        }

        public string ImageUrl
        {
            get { return GetImageUrl(); }
        }

        public MenuItemDisplay MenuItemDisplay
        {
            get { return _menuItemDisplay; }
            set { SetProperty(ref _menuItemDisplay, value, "MenuItemDisplay"); }
        }

		public string Badge {
			get { return _badge; }
			set {
				// "0" is stored as empty text, which makes HasBadge false. HasBadge is notified
				// only when the stored value actually changes.
				if (SetProperty (ref _badge, value == "0" ? string.Empty : value, "Badge"))
				{
                    RaisePropertyChanged(()=>HasBadge);
				}
			}
		}
		
        public bool HasBadge => !string.IsNullOrEmpty(Badge);

        /// <summary>
        /// Items built without a target type, such as titles and the more-products group, report as
        /// disabled.
        /// </summary>
        public bool Enabled => _type != null;

        public object NavigationTargetParameters => _navigationTargetParameters;

		#endregion Properties

		public MenuItemModel () : this((Type)null) {}

        public MenuItemModel(Type type) : this(type, null) {}

		public MenuItemModel(Type type, object navigationTargetParameters)
		{
            _navigationTargetParameters = navigationTargetParameters;
            _type = type;
		}

		/// <summary>
		/// Example: icon Mailbox gives "res:global_sidemenu_icon_mailbox", and the None icon gives
		/// an empty string.
		/// </summary>
		private string GetImageUrl ()
		{
			string imageUrl = string.Empty;
            if (MenuItemIcon != MenuItemIcon.None)
            {
                string menuItemName = GetName(typeof(MenuItemIcon), MenuItemIcon);
                if (!string.IsNullOrWhiteSpace(menuItemName))
                    imageUrl = "res:global_sidemenu_icon_" + menuItemName.ToLower();
            }
			return imageUrl;
		}

		/// <summary>
		/// Makes bound views read Label again without changing its value.
		/// </summary>
		public void OnLanguageChanged ()
		{
			RaisePropertyChanged (() => Label);
		}

		public virtual Command SelectedCommand { get; set; }

	    /// <summary>
	    /// The setter discards values, so the tag always reflects MenuItemType.
	    /// </summary>
	    public string AutomationTestTag
	    {
           get { return MenuItemType.ToString();}
           set { }
	    }
  }
}
