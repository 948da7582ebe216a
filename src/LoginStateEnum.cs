/// <summary>
/// Login startup stages, with NONE at 0 and the rest following as 1 to 5 in the listed order.
/// </summary>
public enum LoginStateEnum
{
	NONE,
	CheckVersion,       // 检查版本
	SelectUpdateApp,    // 选择更新
	UpdateApp,          // 更新中
	CheckConfig,        // 检查配置
	Wait,               // 等待
}
