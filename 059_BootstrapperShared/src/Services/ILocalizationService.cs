/*
 * Contract for switching UI language and fetching localized strings, pluralized minute phrases and
 * language codes.
 */
using Bootstrapper.Shared.Enums;

namespace Bootstrapper.Shared.Services
{
    public interface ILocalizationService
    {
        void SetLanguage(Language language);
        string GetString(string resourceId);
        string GetPluralizedMinutes(int minutes);
        string GetLanguageCode(Language language);
    }
}
