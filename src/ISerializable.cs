/// <summary>
/// Contract for objects that write their state into a ValuesContainer under a root string and
/// restore it from a settings keeper, reporting success.
/// </summary>
public interface ISerializable
{
	ValuesContainer getData(ValuesContainer values, string root);
	bool restoreObject(ISettingsMngImp keeper, string root);
}
