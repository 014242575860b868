/*
 * Card categories, with CARD_UNIDENTIFIED as the default value 0.
 */
namespace TalteTor.Client.Models
{
    public enum CARD_TYPE
    {
        CARD_UNIDENTIFIED,
        CARD_GENERAL,
        CARD_PUPIL,
        CARD_STUDENT,
        CARD_SOCIAL,
        CARD_VETERAN
    }
}
