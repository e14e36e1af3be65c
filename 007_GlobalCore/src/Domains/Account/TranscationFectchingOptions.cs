/*
 * Immutable paging and filter options for transaction requests, defaulting to all filters, page 1
 * and 10 items per page.
 */
namespace Global.Core.Domains.Account
{
    public struct TranscationFectchingOptions
    {
        public TransactionFilter Filter { get; private set; }
        public int PageSize { get; private set; }
        public int Page { get; private set; }

        /// <summary>
        /// A bare new TranscationFectchingOptions() binds to the struct's implicit default rather
        /// than to this constructor, which gives PageSize 0 and Page 0.
        /// </summary>
        public TranscationFectchingOptions(TransactionFilter filter = TransactionFilter.All, int pageSize = 10, int page = 1):this()
        {
            Filter = filter;
            PageSize = pageSize;
            Page = page;
        }
    }
}
