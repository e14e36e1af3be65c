/*
 * Sets the push subscriber key from a user id and adds a first-load attribute with a country code.
 */
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure
{
    public interface IPushNotificationService
    {
        Task SetSubscriberKeyAsync(int userId);

        Task AddAttributeOnFirstLoadAsync(string attributeKey, string countryCode);
    }
}
