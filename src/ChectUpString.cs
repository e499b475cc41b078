/// <summary>
/// Measures names: ASCII counts one, any other character two.
/// </summary>
public class ChectUpString
{
    public static readonly ChectUpString Intance = new ChectUpString();

    /// <summary>
    /// The byte length of the text with its blanks left out.
    /// </summary>
    public int ChectBlankStrToByteLength(string text)
    {
        int length = 0;
        foreach (char c in text)
        {
            if (!char.IsWhiteSpace(c))
            {
                if (c < 128)
                {
                    length += 1;
                }
                else
                {
                    length += 2;
                }
            }
        }
        return length;
    }
}
