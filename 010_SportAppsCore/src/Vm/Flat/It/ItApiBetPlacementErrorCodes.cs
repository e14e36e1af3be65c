using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm.Flat.It
{
    /// <summary>
    /// The Italian bet placement errors that are shown inside the slip: the bet fails the regulator
    /// checks made before sending it, or the regulator refuses it.
    /// </summary>
    public static class ItApiBetPlacementErrorCodes
    {
        public const BetErrorCodeApi ValidationErrors = BetErrorCodeApi.ItalyNotAamsMatched;

        public const BetErrorCodeApi RemoteValidationErrors = BetErrorCodeApi.BetRefusedByExternalProvider;
    }
}
