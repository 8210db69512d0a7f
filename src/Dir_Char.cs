/// <summary>
/// Player animation slots DirScene shows through SprAniList.SetAni: the start pose, then the pose
/// while a choice is picked.
/// </summary>
public enum Dir_Char
{
	Start = 0,
	Select = 1,
}
