/// <summary>
/// 格式
/// </summary>
public abstract class Format
{

}
