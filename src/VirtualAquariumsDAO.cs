/// <summary>
/// Aquarium table rows.
/// </summary>
public class VirtualAquariumsDAO
{
	public TBAquarium readAquariumByIdx(int uidx, long aquariumIdx, out eServerError error)
	{
		TBAquarium tbAquarium = TableManager.Instance.GetAquarium(aquariumIdx);
		// A missing row for aquariumIdx gives ERR_NOT_EXIST_AQUARIUM and a null result; uidx is
		// not read.
		error = null == tbAquarium ? eServerError.ERR_NOT_EXIST_AQUARIUM : eServerError.ERR_NONE;
		return tbAquarium;
	}
}
