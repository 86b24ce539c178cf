using System;
using System.Linq;

namespace KS.DBImport
{
    /// <summary>
    /// Erkennt das Geschlecht aus einer Anrede oder einem Geschlechtsfeld ("Herr", "Mrs.", "female",
    /// "m", "w", ...). Zahlen folgen der Kodierung der Adressdatenbank: 1 weiblich, 2 männlich.
    /// </summary>
    public class GenderDetection
    {
        public enum Genders
        {
            Unknown,
            Male,
            Female
        }

        // Anreden, auch als Wort in einem Titel ("Herr Dr.")
        private static readonly string[] MaleWords = { "herr", "herrn", "mr", "mister", "monsieur", "signor", "señor", "sr", "male", "mann", "männlich" };
        private static readonly string[] FemaleWords = { "frau", "fr", "mrs", "ms", "miss", "madame", "mme", "signora", "señora", "sra", "female", "weiblich" };
        // nur als ganzer Feldinhalt
        private static readonly string[] MaleCodes = { "m", "2" };
        private static readonly string[] FemaleCodes = { "w", "f", "1" };

        public Genders DetectGender(string S)
        {
            string W = Normalize(S);
            if (MaleCodes.Contains(W))
                return Genders.Male;
            if (FemaleCodes.Contains(W))
                return Genders.Female;
            return OfWord(W);
        }

        /// <summary>Sucht eine Anrede als Wort in S und entfernt sie daraus ("Frau Dr." wird "Dr.").</summary>
        public Genders DetectGenderAndRemoveFromString(ref string S)
        {
            string[] Words = (S ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < Words.Length; i++)
            {
                Genders G = OfWord(Normalize(Words[i]));
                if (G != Genders.Unknown)
                {
                    S = string.Join(" ", Words.Where((w, j) => j != i));
                    return G;
                }
            }
            return Genders.Unknown;
        }

        private static string Normalize(string S) => (S ?? "").Trim().TrimEnd('.').ToLowerInvariant();

        private static Genders OfWord(string W)
        {
            if (W == "")
                return Genders.Unknown;
            if (MaleWords.Contains(W) || W == Normalize(Res("C_STR_Herr")))
                return Genders.Male;
            if (FemaleWords.Contains(W) || W == Normalize(Res("C_STR_Frau")))
                return Genders.Female;
            return Genders.Unknown;
        }

        private static string Res(string Name) => BulkMailer.Properties.Resources.ResourceManager.GetString(Name);
    }
}
