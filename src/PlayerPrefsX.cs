/*
 * Saves and loads GameInfo fields in PlayerPrefs, each key holding one string made by joining an
 * array with '|'. The paid and free game data keys each hold seven fields in a fixed order, the
 * package and pack keys hold one string each, and FirstLaunch and BuyItem are only ever written
 * with "1". A getter leaves GameInfo unchanged when its key is missing, because GetStringArray
 * then returns an empty array.
 */
using UnityEngine;

public class PlayerPrefsX : MonoBehaviour {
	
	public static void GetGameData()
	{
		// Expects the seven fields written by SetGameData. A stored value that splits into fewer
		// pieces makes the indexing throw, and a non-numeric piece makes int.Parse throw.
		string[] tempData = PlayerPrefsX.GetStringArray("GameData", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.playerName = tempData[0];
			GameInfo.bestPoint = int.Parse(tempData[1]);
			GameInfo.currentPoint = int.Parse(tempData[2]);
			GameInfo.lifeInfo = int.Parse(tempData[3]);
			GameInfo.levelInfo = int.Parse(tempData[4]);
			GameInfo.maxLevel = int.Parse(tempData[5]);
			GameInfo.isKeepPlay = int.Parse(tempData[6]);
		}
	}
	
	public static void SetGameData()
	{
		// The order must match the indexes 0 to 6 in GetGameData. A '|' inside playerName would
		// shift every later field when it is read back.
		string[] tempData = new string[7];
		tempData[0] = GameInfo.playerName;
		tempData[1] = GameInfo.bestPoint.ToString();
		tempData[2] = GameInfo.currentPoint.ToString();
		tempData[3] = GameInfo.lifeInfo.ToString();
		tempData[4] = GameInfo.levelInfo.ToString();
		tempData[5] = GameInfo.maxLevel.ToString();
		tempData[6] = GameInfo.isKeepPlay.ToString();
		
		PlayerPrefsX.SetStringArray("GameData", tempData, '|');
	}
	
	public static void GetPackageData()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("PackageData", '|');
		
		if(tempData.Length > 0)
		{
			// Only the first piece is read, so a package string containing '|' comes back cut at
			// the first '|'.
			GameInfo.package = tempData[0];
		}
	}
	
	public static void SetPackageData()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.package;
		
		PlayerPrefsX.SetStringArray("PackageData", tempData, '|');
	}
	
	public static void GetFreeGameData()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("FreeGameData", '|');
		
		if(tempData.Length > 0)
		{
			// Paid and free data share playerName, so whichever of GetGameData and GetFreeGameData
			// runs last sets the name.
			GameInfo.playerName = tempData[0];
			GameInfo.bestPointFree = int.Parse(tempData[1]);
			GameInfo.currentPointFree = int.Parse(tempData[2]);
			GameInfo.lifeInfoFree = int.Parse(tempData[3]);
			GameInfo.levelInfoFree = int.Parse(tempData[4]);
			GameInfo.maxLevelFree = int.Parse(tempData[5]);
			GameInfo.isKeepPlayFree = int.Parse(tempData[6]);
		}
	}
	
	public static void SetFreeGameData()
	{
		string[] tempData = new string[7];
		tempData[0] = GameInfo.playerName;
		tempData[1] = GameInfo.bestPointFree.ToString();
		tempData[2] = GameInfo.currentPointFree.ToString();
		tempData[3] = GameInfo.lifeInfoFree.ToString();
		tempData[4] = GameInfo.levelInfoFree.ToString();
		tempData[5] = GameInfo.maxLevelFree.ToString();
		tempData[6] = GameInfo.isKeepPlayFree.ToString();
		
		PlayerPrefsX.SetStringArray("FreeGameData", tempData, '|');
	}
	
	public static void GetFreePackageData()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("FreePackageData", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packageFree = tempData[0];
		}
	}
	
	public static void SetFreePackageData()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packageFree;
		
		PlayerPrefsX.SetStringArray("FreePackageData", tempData, '|');
	}
	
	/// <summary>
	/// Nothing in this class reads FirstLaunch or BuyItem back; these setters only store "1".
	/// </summary>
	public static void SetFirstLaunch()
	{
		string[] tempData = new string[1];
		tempData[0] = "1";
        PlayerPrefsX.SetStringArray("FirstLaunch", tempData, '|');
	}
	
	public static void SetBuyItem()
	{
		string[] tempData = new string[1];
		tempData[0] = "1";
        PlayerPrefsX.SetStringArray("BuyItem", tempData, '|');
	}
	
	/// <summary>
	/// Each pack getter and setter pair maps one GameInfo string to its own key: PackInfo1 to
	/// PackInfo5 for paid data and FreePackInfo1 to FreePackInfo5 for free data.
	/// </summary>
	public static void GetPackData1()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("PackInfo1", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo1 = tempData[0];
		}
	}
	
	public static void SetPackData1()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo1;

        PlayerPrefsX.SetStringArray("PackInfo1", tempData, '|');
	}
	
	public static void GetPackData2()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("PackInfo2", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo2 = tempData[0];
		}
	}
	
	public static void SetPackData2()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo2;
		
        PlayerPrefsX.SetStringArray("PackInfo2", tempData, '|');
	}
	
	public static void GetPackData3()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("PackInfo3", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo3 = tempData[0];
		}
	}
	
	public static void SetPackData3()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo3;

        PlayerPrefsX.SetStringArray("PackInfo3", tempData, '|');
	}
	
	public static void GetPackData4()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("PackInfo4", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo4 = tempData[0];
		}
	}
	
	public static void SetPackData4()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo4;

        PlayerPrefsX.SetStringArray("PackInfo4", tempData, '|');
	}
	
	public static void GetPackData5()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("PackInfo5", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo5 = tempData[0];
		}
	}
	
	public static void SetPackData5()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo5;

        PlayerPrefsX.SetStringArray("PackInfo5", tempData, '|');
	}
	
	public static void GetFreePackData1()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("FreePackInfo1", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo1Free = tempData[0];
		}
	}
	
	public static void SetFreePackData1()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo1Free;

        PlayerPrefsX.SetStringArray("FreePackInfo1", tempData, '|');
	}
	
	public static void GetFreePackData2()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("FreePackInfo2", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo2Free = tempData[0];
		}
	}
	
	public static void SetFreePackData2()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo2Free;

        PlayerPrefsX.SetStringArray("FreePackInfo2", tempData, '|');
	}

	public static void GetFreePackData3()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("FreePackInfo3", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo3Free = tempData[0];
		}
	}

	public static void SetFreePackData3()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo3Free;

        PlayerPrefsX.SetStringArray("FreePackInfo3", tempData, '|');
	}

	public static void GetFreePackData4()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("FreePackInfo4", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo4Free = tempData[0];
		}
	}
	
	public static void SetFreePackData4()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo4Free;

        PlayerPrefsX.SetStringArray("FreePackInfo4", tempData, '|');
	}

	public static void GetFreePackData5()
	{
		string[] tempData = PlayerPrefsX.GetStringArray("FreePackInfo5", '|');
		
		if(tempData.Length > 0)
		{
			GameInfo.packInfo5Free = tempData[0];
		}
	}
	
	public static void SetFreePackData5()
	{
		string[] tempData = new string[1];
		tempData[0] = GameInfo.packInfo5Free;

        PlayerPrefsX.SetStringArray("FreePackInfo5", tempData, '|');
	}
	
	public static void SetScoreData(string _data)
	{
	}

    /// <summary>
    /// Deletes every PlayerPrefs key, including keys this class never writes.
    /// </summary>
    public static void ClearAllData()
    {
        PlayerPrefs.DeleteAll();
    }
	
	/// <summary>
	/// After a key is removed, the matching getter finds no key and leaves GameInfo as it is.
	/// </summary>
	public static void ClearKeyData(string str)
	{
		PlayerPrefs.DeleteKey(str);
	}

    /// <summary>
    /// Returns an empty array only when the key is missing. Otherwise it splits the stored string,
    /// so "a|b" gives two elements and a stored empty string gives one empty element, which passes
    /// the getters' Length check.
    /// </summary>
    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }
        return new string[0];
    }

    /// <summary>
    /// Newline is the default separator, matching the two-argument SetStringArray.
    /// </summary>
    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split('\n');
        }
        return new string[0];
    }

    /// <summary>
    /// Delegates to the three-argument version with a newline separator and returns its result
    /// unchanged.
    /// </summary>
    public static bool SetStringArray(string key, string[] stringArray)
    {
        if (!SetStringArray(key, stringArray, '\n'))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The array is joined with the separator, so {"x","3"} with '|' is stored as "x|3", and a null
    /// element such as an unset package becomes an empty piece. Any exception during the write is
    /// caught and reported as false, which the callers in this class ignore.
    /// </summary>
    public static bool SetStringArray(string key, string[] stringArray, char separator)
    {
        try
        {
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch (System.Exception)
        {
            return false;
        }
        return true;
    }
}
