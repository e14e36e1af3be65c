/*
 * Lists the mobile sport list layouts: by country, alphabetical or event category.
 */
namespace Sport.WebApi.Model
{
    public enum MobileSportTypeLayout
    {
        None = 0,
        Country = 1,
        Alphabetical = 2,
        EventCategory = 3
    }
}
