/*
 * Menu entry for a top competition: its id, label and menu icon, plus a static mapping from the
 * API icon enum to the menu icon enum.
 */
using Global.Core.Domains.SideMenu;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm
{
    public class AppTopCompetitionVm
    {
        public int CompetitionId { get; set; }

        public string Label { get; set; }

        public MenuItemIcon Icon { get; set; }

        public static MenuItemIcon MapIconEnumFromApiToMenuItemIcon(TopCompetitionIconEnum enumFromApi)
        {

            // API values without a dedicated menu icon share Foot, as does any value not listed;
            // e.g. Hockey, Rugby, Water_Polo and Default all map to Foot.
            switch (enumFromApi)
            {
                case TopCompetitionIconEnum.Default:
                case TopCompetitionIconEnum.Hockey:
                case TopCompetitionIconEnum.Foot:
                case TopCompetitionIconEnum.Rugby:
                case TopCompetitionIconEnum.Volleyball:
                case TopCompetitionIconEnum.Water_Polo:
                    return MenuItemIcon.Foot;
                case TopCompetitionIconEnum.Basket:
                    return MenuItemIcon.Basket;
                case TopCompetitionIconEnum.Tennis:
                    return MenuItemIcon.Tennis;
                case TopCompetitionIconEnum.Cricket:
                    return MenuItemIcon.Cricket;
                // Organization icons map to generic ones: Uefa to Euro, Fifa to Cup.
                case TopCompetitionIconEnum.Uefa:
                    return MenuItemIcon.Euro;
                case TopCompetitionIconEnum.Fifa:
                    return MenuItemIcon.Cup;
                case TopCompetitionIconEnum.Multisport:
                    return MenuItemIcon.Sports;
                default:
                    return MenuItemIcon.Foot;

            }
        }
    }
}
