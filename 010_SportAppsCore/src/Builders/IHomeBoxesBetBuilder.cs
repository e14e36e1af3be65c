/*
 * Contract mapping API home box markets into sticky groups, each made of a header and flat lines.
 */
using System.Collections.Generic;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public interface IHomeBoxesBetBuilder
    {
        List<AppStickyGroup<AppStickyHeader, AppFlatLine>> MapHomeBoxesMarketsVm(HomeBoxesMarketsVm apiHomeBoxesMarkets);
    }
}
