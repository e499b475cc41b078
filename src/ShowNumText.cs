/// <summary>
/// Shortens big amounts for labels: 12345 shows as "1.2万", 123456789 as "1.2亿".
/// </summary>
public class ShowNumText
{
    public static readonly ShowNumText Intance = new ShowNumText();

    public string ByNumToString(long num)
    {
        if (num >= 100000000)
        {
            return (num / 100000000f).ToString("0.#") + "亿";
        }
        if (num >= 10000)
        {
            return (num / 10000f).ToString("0.#") + "万";
        }
        return num.ToString();
    }
}
