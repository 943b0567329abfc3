/*
 * Builds the mod's display text in two languages, English and German, and returns it as one Jotunn
 * CustomLocalization object. Elsewhere each key is referred to with a leading dollar sign, as in
 * "$se_eikthyrswill", and the game swaps that token for the string in the player's language. The
 * plugin's Awake passes the result to LocalizationManager as its first step, before any item or
 * status effect is created. Both tables hold the same 29 keys in the same order, so a key added to
 * one language belongs in the other as well.
 */
using Jotunn.Entities;
using System.Collections.Generic;

namespace EikthyrsRetribution.Assets.BakedTranslations
{
    /// <summary>
    /// Holds only the static Localizer method and keeps no state of its own.
    /// </summary>
    public class LocalizationCustom
    {
        /// <summary>
        /// Each call builds a new CustomLocalization, so two calls give two separate tables rather
        /// than one shared one.
        /// </summary>
        public static CustomLocalization Localizer()
        {
            // The object starts empty; the two AddTranslation calls below are the only content it
            // receives before it is returned.
            CustomLocalization localization = new CustomLocalization();
            // Keys are the tokens without their dollar sign. Item keys pair a name with a
            // "_description" entry, and each status effect key adds "_tooltip", "_start" and
            // "_end" entries that match the m_tooltip, m_startMessage and m_stopMessage values set
            // in the plugin's SEinit methods. item_meadbaseeikthyr is the one item key with no
            // "_description" entry, in this table and in the German one.
            localization.AddTranslation("English", new Dictionary<string, string>()
            {
                { "item_essenceofeikthyr",                      "Essence of Eikthyr"},
                { "item_essenceofeikthyr_description",          "The essence of the mighty Eikthyr, bottled up for easy use"},
                { "item_essenceofmeadows",                      "Essence of the Meadows"},
                { "item_essenceofmeadows_description",          "The essence of the Meadows, bottled up for easy use"},
                { "item_hardantler_refined",                    "Strengthened Antler"},
                { "item_hardantler_refined_description",        "Antlers of the mighty Eikthyr, but further strengthened"},
                { "item_heartofeikthyr",                        "Heart of Eikthyr"},
                { "item_heartofeikthyr_description",            "The heart of the mighty Eikthyr, still glows in the dark"},
                { "item_chest_eikthyr",                         "Eikthyr's Chestarmor"},
                { "item_chest_eikthyr_description",             "This Chestarmor is strengthened with Eikthyr's Antlers"},
                { "item_helmet_eikthyr",                        "Eikthyr's Helmet"},
                { "item_helmet_eikthyr_description",            "You can feel the might of Eikthyr just by looking at it"},
                { "item_legs_eikthyr",                          "Eikthyr's Boots"},
                { "item_legs_eikthyr_description",              "May they comfort you on your journey to Valhalla"},
                { "item_sword_eikthyrsmight",                   "Eikthyr's Might"},
                { "item_sword_eikthyrsmight_description",       "A mighty weapon with runes that descripe Eikthyr"},
                { "item_shield_eikthyr",                        "Eikthyr's Order"},
                { "item_shield_eikthyr_description",            "A good wooden shield, decorated with Eikthyr's Antlers"},
                { "item_meadbaseeikthyr",                       "Eikthyr's Energy mead base"},
                { "item_mead_eikthyr",                          "Eikthyr's Energy"},
                { "item_mead_eikthyr_description",              "The smell electrifies your senses, the gaze at the mead alone enflames your senses"},
                { "se_eikthyrswill",                            "Eikthyr's Will"},
                { "se_eikthyrswill_tooltip",                    "These immaculate crafted armor and armament fits you perfectly. But somehow it feels like it's missing something..."},
                { "se_eikthyrswill_start",                      "You feel very well protected"},
                { "se_eikthyrswill_end",                        "You feel less protected"},
                { "se_eikthyrsenergy",                          "Eikthyr's Energy"},
                { "se_eikthyrsenergy_tooltip",                  "An ubelievable strong energy flows through you"},
                { "se_eikthyrsenergy_start",                    "You feel an old power awakening inside of you"},
                { "se_eikthyrsenergy_end",                      "You feel very exhausted"},
            });
            // Repeats every English key in the same order, so reading the two tables side by side
            // shows at once when a key is missing from one language. The first argument names the
            // language that the dictionary belongs to.
            localization.AddTranslation("German", new Dictionary<string, string>()
            {
                { "item_essenceofeikthyr",                      "Essenz des Eikthyrs"},
                { "item_essenceofeikthyr_description",          "Die Essenz des mächtigen Eikthyrs, in Flaschenform für die einfache Verwendung"},
                { "item_essenceofmeadows",                      "Essenz des Graslandes"},
                { "item_essenceofmeadows_description",          "Die Essenz des Graslandes, in Flaschenform für die einfache Verwendung"},
                { "item_hardantler_refined",                    "Verstärktes Geweih"},
                { "item_hardantler_refined_description",        "Geweih des mächtigen Eikthyrs, allerdings weiter verstärkt"},
                { "item_heartofeikthyr",                        "Herz des Eikthyrs"},
                { "item_heartofeikthyr_description",            "Das Herz des mächtigen Eikthyrs, es leuchtet immernoch in der Dunkelheit"},
                { "item_chest_eikthyr",                         "Eikthyrs Brustpanzer"},
                { "item_chest_eikthyr_description",             "Dieser Brustpanzer ist durch das Geweih von Eikthyr weiter verstärkt"},
                { "item_helmet_eikthyr",                        "Eikthyrs Helm"},
                { "item_helmet_eikthyr_description",            "Du spürst die macht Eikthyrs alleine durch das anschauen des Helmes"},
                { "item_legs_eikthyr",                          "Eikthyrs Schuhe"},
                { "item_legs_eikthyr_description",              "Mögen sie dir Komfort auf deiner Reise nach Valhalla bieten"},
                { "item_sword_eikthyrsmight",                   "Eikthyrs Macht"},
                { "item_sword_eikthyrsmight_description",       "Eine mächtige Waffe mit eingearbeiteten Runen, welche Eikthyr beschreiben"},
                { "item_shield_eikthyr",                        "Eikthyrs Ordnung"},
                { "item_shield_eikthyr_description",            "Ein gutes hölzernes Schild, verziert mit Eikthyrs Geweih"},
                { "item_meadbaseeikthyr",                       "Eikthyrs Energie Met Basis"},
                { "item_mead_eikthyr",                          "Eikthyrs Energie"},
                { "item_mead_eikthyr_description",              "Der Geruch elektrisiert deine Sinne, allein der Anblick des Mets entflammt deine Sinne"},
                { "se_eikthyrswill",                            "Eikthyrs Wille"},
                { "se_eikthyrswill_tooltip",                    "Diese meisterhaft hergestellten Rüstungs und Waffen Objekte passen dir Perfekt. Allerdings fühlt es sich so an als würde etwas fehlen..."},
                { "se_eikthyrswill_start",                      "Du fühlst dich sehr gut geschützt"},
                { "se_eikthyrswill_end",                        "Du fühlst dich weniger geschützt"},
                { "se_eikthyrsenergy",                          "Eikthyrs Energie"},
                { "se_eikthyrsenergy_tooltip",                  "Eine unglaublich starke Energie fließt durch dich"},
                { "se_eikthyrsenergy_start",                    "Du fühlst wie eine alte Kraft in dir erwacht"},
                { "se_eikthyrsenergy_end",                      "Du fühlst dich sehr erschöpft"},
            });
            // The caller owns the filled object. Both languages are already added, so nothing more
            // has to be done to it before it is registered.
            return localization;
        }
    }
}
