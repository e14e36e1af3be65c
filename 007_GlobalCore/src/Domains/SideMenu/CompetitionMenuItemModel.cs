/*
 * Side menu entry tied to one competition, carrying an attached view model and the competition id.
 */
using System;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;


namespace Global.Core.Domains.SideMenu
{
	public class CompetitionMenuItemModel : MenuItemModel
	{
		public CompetitionMenuItemModel () {}

        public CompetitionMenuItemModel(Type type, object navigationTargetParameters) : base(type,navigationTargetParameters) {}
		
		public ViewModelBase ViewModel { get; set; }

		public int CompetitionId { get; set; }

        /// <summary>
        /// Declared with new, so the combined tag is returned only when the item is accessed as
        /// this type. The setter discards any value.
        /// </summary>
        public new string AutomationTestTag
        {
            get {return MenuItemType + "." + CompetitionId;}
            set { }
        }
    }
}
