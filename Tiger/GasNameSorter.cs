using System;

namespace Tiger
{
    /// <summary>
    /// Orders gas names by the first character's position in letter_order, then by ordinal string
    /// comparison when that position ties.
    /// </summary>
    public class GasNameSorter : IComparable
    {
        public string Name { get; set; }
        readonly char[] letter_order = {
			'1', // 1
			'2', // 2
			'3', // 3
			'4', // 4
            '5', // 5
			'6', // 6
			'7', // 7
			'8', // 8
			'9', // 9
			'A', // A
			'À', // À
			'Á', // Á
			'Â', // Â
			'Ã', // Ã
			'Ä', // Ä
			'Å', // Å
			'B', // B
			'C', // C,
			'Ç', // Ç,
			'D', // D
			'E', // E
			'È', // È
			'É', // É
			'Ê', // Ê
			'Ë', // Ë
			'F', // F
			'G', // G
			'H', // H
			'I', // I
			'Ì', // I
			'Í', // I
			'Ï', // I	
            'J', // J
            'K', // K
			'L', // L
			'M', // M 
			'N', // N
			'Ñ', // N
			'O', // O
			'Ò', // O
			'Ó', // O
			'Ô', // O
			'Õ', // O
			'Ö', // O
			'P', // P
			'Q', // Q
			'R', // R
			'S', // S
			'T', // T
			'U', // U
			'Ù', // U
			'Ú', // U
			'Û', // U
			'Ü', // U
			'V', // V
			'W', // W
			'X', // X
			'Y', // Y
			'Ý', // Y
			'Z', // Z
			'Æ', // Æ
		};

        private int GetIndex(char letter)
        {
            // Digits stay as they are; anything above '9' is upper-cased so 'a' and 'A' share a
            // slot.
            if (letter > '9')
            {
                letter = char.ToUpper(letter);
            }
            // A character not in the table gets -1, so such names sort before every listed
            // character.
            for (int i = 0; i < letter_order.Length; i++)
            {
                if (letter == letter_order[i])
                    return i;
            }
            return -1;
        }

        public int CompareTo(object obj)
        {
            if (this == obj)
                return 0;

            // An empty Name throws here, and so does obj being anything other than a
            // GasNameSorter.
            int indexA = GetIndex(Name[0]);
            int indexB = GetIndex(((GasNameSorter)obj).Name[0]);

            int result = indexA.CompareTo(indexB);
            if (result == 0)
            {
                return Name.CompareTo(((GasNameSorter)obj).Name);
            }
            else
            {
                return result;
            }
        }
    }
}
