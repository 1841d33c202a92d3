/*
 * Declares two adapter states, NotReady and Ready, in that order.
 */
namespace GoogleMobileAds.Api
{
    public enum AdapterState {
        NotReady,
        Ready,
    }
}
