// Stand-in for a type of the analytics SDK, which is not on these machines: the game names it
// in a delegate and nothing calls it.
public class YandexAppMetricaConfig
{
}
