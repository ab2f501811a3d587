/// <summary>
/// Order actions, equal to the PaymentData ids: 1-4 the DL diamond shop, 5 the partner unlock,
/// 6 gift pack 206.
/// </summary>
public enum IAP_ACTION
{
    INVALID = 0,
    FOOD_GIFT_PACK = 1,
    ONEPOINT18611 = 2,
    ONEPOINT18612 = 3,
    ONEPOINT18615 = 4,
    ONEPOINT98616 = 5,
    ONEPOINT28617 = 6,
}
