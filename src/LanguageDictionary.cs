/*
 * Looks English texts up in a fixed table and returns the Spanish or Portuguese text for the
 * language last set, or the English text otherwise. The language is one static value shared by
 * every caller. It starts as English, and SetLanguage changes it for all later lookups. Keys must
 * match exactly, spacing and newlines included, so "It's not fair!\n :(" and "We deserve better
 * than that!\n:(" differ in the space before the face.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts in Spanish and Portuguese, by their English text.
/// </summary>
public static class LanguageDictionary
{
    /// <summary>
    /// Any other value, French or Unknown among them, makes GetTranslation return the English text.
    /// </summary>
    private static SystemLanguage language = SystemLanguage.English;

    // English text: { Spanish, Portuguese }
    private static Dictionary<string, string[]> translations = new Dictionary<string, string[]>
    {
        { "I have a secret, tap 5 stars!", new[] { "¡Tengo un secreto, toca 5 estrellas!", "Tenho um segredo, toque 5 estrelas!" } },
        { "What?", new[] { "¿Qué?", "O quê?" } },
        { "Ok, you're not!", new[] { "¡Vale, no lo eres!", "Ok, você não é!" } },
        { "Don't you like this awesome game?", new[] { "¿No te gusta este juego increíble?", "Você não gosta deste jogo incrível?" } },
        { "It's not fair!\n :(", new[] { "¡No es justo!\n :(", "Não é justo!\n :(" } },
        { "Ok, we got it!", new[] { "¡Vale, lo entendimos!", "Ok, já entendemos!" } },
        { "We deserve better than that!\n:(", new[] { "¡Merecemos algo mejor!\n:(", "Merecemos mais do que isso!\n:(" } },
        { "Why?", new[] { "¿Por qué?", "Por quê?" } },
        { "It's so unfair!\n :(", new[] { "¡Es tan injusto!\n :(", "É tão injusto!\n :(" } },
        { "Oh, come on!", new[] { "¡Oh, vamos!", "Ah, qual é!" } },
        { "One more star, please!", new[] { "¡Una estrella más, por favor!", "Mais uma estrela, por favor!" } },
        { "Ohhh, we love you too!", new[] { "¡Ohhh, nosotros también te queremos!", "Ohhh, nós também te amamos!" } },
        { "You're the best player in the world!", new[] { "¡Eres el mejor jugador del mundo!", "Você é o melhor jogador do mundo!" } },
        { "Seriously, we love you!", new[] { "¡En serio, te queremos!", "Sério, nós te amamos!" } },
        { "You're awesome!", new[] { "¡Eres increíble!", "Você é incrível!" } },
        { "You have a good taste!", new[] { "¡Tienes buen gusto!", "Você tem bom gosto!" } },
        { "You're our hero! We'll never forget that!", new[] { "¡Eres nuestro héroe! ¡Nunca lo olvidaremos!", "Você é nosso herói! Nunca vamos esquecer isso!" } }
    };

    public static void SetLanguage(SystemLanguage newLanguage)
    {
        language = newLanguage;
    }

    /// <summary>
    /// The text in the language set; English, or a text with no entry, comes back as given.
    /// </summary>
    public static string GetTranslation(string english)
    {
        string[] texts;
        // For example, with Spanish set, "What?" gives "¿Qué?", and with French it gives "What?";
        // a text with no entry comes back unchanged in any language.
        if (!translations.TryGetValue(english, out texts))
        {
            return english;
        }

        // Index 0 of each entry is Spanish and index 1 is Portuguese; every entry here has both.
        if (language == SystemLanguage.Spanish)
        {
            return texts[0];
        }
        if (language == SystemLanguage.Portuguese)
        {
            return texts[1];
        }
        return english;
    }
}
