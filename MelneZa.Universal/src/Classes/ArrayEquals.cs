namespace MelneZa.Universal.Classes
{
    public abstract class ArrayEquals
    {
        /// <summary>
        /// True when both arrays have the same length and the same values in the same order.
        /// </summary>
        public static bool Do(int[] first, int[] second)
        {
            if (first.Length != second.Length)
                return false;
            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                    return false;
            }
            return true;
        }
    }
}
