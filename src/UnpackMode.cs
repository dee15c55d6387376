/*
 * Build modes, Debug as 0 and Release as 1, each labelled through AliasName.
 */
using UnityEngine;

public enum UnpackMode
{
	[AliasName("测试包")]
	Debug = 0,
	[AliasName("正式包")]
	Release = 1
}
