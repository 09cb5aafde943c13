/*
 * Exposes the current culture language string and a call that applies the default language.
 */
namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface ILanguageService
{
    string CultureLanguage { get; }
    void SetDefaultLanguage();
}
