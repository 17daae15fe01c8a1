/*
 * Places two dots and a line between this point and the point for the previous level. That point
 * is found by name among runTimeObject's children half a second after Start. Level 0 has no
 * predecessor, so its dots are removed and no search runs.
 */
using UnityEngine;

public class SetDot : MonoBehaviour
{
	[SerializeField]
	LineRenderer line;
	[SerializeField]
	Transform dotObj1, dotObj2;
	Vector3 startLinePos, EndLinePos, direction;
	float distance, radius;

	int level, tempLvl, startLevelNo;

	GameObject G;
	Vector3 p1;
	Transform p2;
	float multipliyer;
	
	// Start is called before the first frame update
	void Start()
	{
		startLevelNo = GameManager.inst.DM.data.levelNo;
		level = int.Parse(transform.parent.name);
		print(level);
		if (level == 0)
		{
			Destroy(dotObj1.gameObject);
			Destroy(dotObj2.gameObject);
			return;
		}
		Invoke("Check", 0.5f);
	}
    

    void Check()
    {
		tempLvl = level - 1;
		p1 = transform.parent.position;
		
		for (int i = 0; i < GameManager.inst.runTimeObject.transform.childCount; i++)
		{
			if (GameManager.inst.runTimeObject.transform.GetChild(i).name == (tempLvl).ToString())
			{
				G = GameManager.inst.runTimeObject.transform.GetChild(i).gameObject;
				break;
			}
		}
		
        if (G != null)
        {
            p2 = G.transform;
            
            print(level + " = p1:" + p1 + " p2:" + p2.position + " name : " + G.name);
            print(G.name + " " + G.transform.position);
			// The offset keeps each end outside its point: 0.8 for enlarged checkpoints and 0.5
			// otherwise. For example, this point at (0,4) and the previous at (0,0), both
			// unscaled, give direction (0,1), a start of (0,3.5) and an end of (0,0.5).
			multipliyer = transform.parent.localScale.x > 1 ? 0.8f : 0.5f;
            direction = (p1 - p2.position).normalized;
            distance = Vector3.Distance(p1, p2.position);
            
            startLinePos = p1 - multipliyer * direction;

			multipliyer = p2.transform.localScale.x > 1 ? 0.8f : 0.5f;
			// The far dot is full size beside an enlarged checkpoint and half size otherwise.
			dotObj2.localScale = p2.transform.localScale.x > 1 ? Vector2.one : new Vector2(.5f, .5f);
            EndLinePos = p2.position + multipliyer * direction;
            dotObj1.position = startLinePos;
            dotObj2.position = EndLinePos;
            // Both line ends are set at z -1, whatever the points' z.
            line.SetPosition(0, new Vector3(startLinePos.x, startLinePos.y, -1));
            line.SetPosition(1, new Vector3(EndLinePos.x, EndLinePos.y, -1));
        }
	}
}
