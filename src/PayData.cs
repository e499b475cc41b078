/// <summary>A product handed to the phone's pay.</summary>
public class PayData
{
    public string productid;
    public string productname;
    public string productDes;
    public int price;
}
