/*
 * Lineup for two teams, with main and substitute player lists for each; the constructor creates
 * all four empty, so callers can add players without null checks.
 */
using System.Collections.Generic;

namespace Sport.Apps.Core.Vm
{
    public class AppTeamCompositionVm
    {
        public AppTeamCompositionVm()
        {
            Team1 = new List<AppPlayerVm>();
            Team2 = new List<AppPlayerVm>();
            Team1Substitute = new List<AppPlayerVm>();
            Team2Substitute = new List<AppPlayerVm>();
        }

        public List<AppPlayerVm> Team1 { get; set; }

        public List<AppPlayerVm> Team2 { get; set; }

        public List<AppPlayerVm> Team1Substitute { get; set; }

        public List<AppPlayerVm> Team2Substitute { get; set; }
    }
}
