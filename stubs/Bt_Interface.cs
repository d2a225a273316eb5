// Stand-in for the publisher's settings: its website switch, "0" (off) until the publisher sets it.
public static class Bt_Interface
{
	public static string wangzhan = "0";
}
