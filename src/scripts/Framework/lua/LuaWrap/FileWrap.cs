// The Lua class FileWrap that BindCustom registers; nothing in the project gives it members.
[CustomLuaClass]
public class FileWrap
{
}
