/// <summary>
/// TextParameterで選ぶ話し手、表情、場面
/// </summary>
public enum SelectCharacter { }

public enum SelectCharaFace { }

public enum SelectSituation { }
