using System;

/// <summary>
/// One entry of a LocalizationSO asset.
/// </summary>
[Serializable]
public class LocalString
{
}
