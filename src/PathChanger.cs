using UnityEngine;

/// <summary>
/// On each trigger of AllPaths.PathTriggers_go, which stands on the road piece of the same index in
/// AllPaths.AllPaths_go. When the police car passes it, the piece left behind moves ahead of the
/// front piece, so the highway goes on. TracksCalledtimes counts the moves.
/// </summary>
public class PathChanger : MonoBehaviour {
	public static int TracksCalledtimes;

	void OnTriggerEnter (Collider obj) {
		if(obj.gameObject.tag == "Player")
		{
			GameObject[] paths = AllPaths.mee.AllPaths_go;
			GameObject piece = paths[System.Array.IndexOf(AllPaths.mee.PathTriggers_go, gameObject)];
			GameObject behind = piece;
			GameObject front = piece;
			foreach(GameObject path in paths)
			{
				if(path.transform.position.x < behind.transform.position.x)
					behind = path;
				if(path.transform.position.x > front.transform.position.x)
					front = path;
			}
			// The piece behind moves one piece length past the front one.
			if(behind != piece)
			{
				behind.transform.position = front.transform.position + (piece.transform.position - behind.transform.position);
				TracksCalledtimes++;
			}
		}
	}
}
