/// <summary>
/// Name-keyed storage contract: set, get-with-default and delete for int, float and string values,
/// plus bulk setData from a ValuesContainer, full erase and dispose.
/// </summary>
public interface ISettingsMngImp
{
	void setInt(string name, int val);
	int getInt(string name, int defaultValue);
	void setFloat(string name, float val);
	float getFloat(string name, float defaultValue);
	void setString(string name, string val);
	string getString(string name, string defaultValue);
	void setData(ValuesContainer values);
	void delInt(string name);
	void delFloat(string name);
	void delString(string name);
	void eraseAllData();
	void dispose();
}
