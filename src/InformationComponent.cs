using Entitas;

/// <summary>
/// 信息组件
/// </summary>
[Game]
public class InformationComponent : IComponent
{
	/// <summary>
	/// 完整的标号
	/// </summary>
	public string Numbering;
	
	/// <summary>
	/// 名称
	/// </summary>
	public string Name;
	
	/// <summary>
	/// 权值
	/// </summary>
	public int Grade;
	
	/// <summary>
	/// 描述
	/// </summary>
	public string Description;
}
