/*
 * Contract mapping API selections to a selections container, with an optional 1X2 label flag, or
 * mapping a single API selection to a lite selection view model.
 */
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;
using System.Collections.Generic;

namespace Sport.Apps.Core.Builders
{
    public interface ISelectionsBuilder
    {
        AppSelectionsVms MapSelectionsVm(List<ISelectionVm> apiSelectionVms, bool is1X2Label = false);
        AppSelectionVm MapLiteSelectionVm(ISelectionVm apiSelectionVm);
    }
}
