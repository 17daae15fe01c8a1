/*
 * Finds the previous level's point by name, scanning runTimeObject's children from the last so the
 * newest match wins. dotObj1 is placed just outside this point, toward that one. The far end is
 * sent to PowerUpHandler when this level is at or above the saved level; otherwise dotObj2 is
 * removed. SetSecondDotPos moves dotObj2 only for a matching level.
 */
using UnityEngine;

public class SetDotPosition : MonoBehaviour
{
    [SerializeField]
    Transform dotObj1, dotObj2;
    Vector3 startLinePos, EndLinePos, direction;
    float distance, radius;
    int level2, tempLvl, startLevelNo;
    Vector3 p1;
    Transform p2;
    GameObject G;
    float multipliyer;

    private void OnEnable()
    {
        PowerUpHandler.OnSetDotPosition += SetSecondDotPos;
    }
    private void OnDisable()
    {
        PowerUpHandler.OnSetDotPosition -= SetSecondDotPos;
    }
    // Start is called before the first frame update
    void Start()
	{
		startLevelNo = GameManager.inst.DM.data.levelNo;
        Check();
		CreateDotPos();
    }
	void Check()
	{
        level2 = int.Parse(transform.parent.name);
		tempLvl = level2 - 1;
		p1 = transform.parent.position;
		for (int i = GameManager.inst.runTimeObject.transform.childCount - 1; i >= 0; i--)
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
		}
	}
	
    void CreateDotPos(){
        if (level2 != 0)
        {
            if (p2 != null)
            {
				// The offsets are 0.78 for enlarged checkpoints and 0.5 otherwise, measured from
				// each centre along the line between the points.
				multipliyer = transform.parent.localScale.x > 1 ? 0.78f: 0.5f;

                direction = (p1 - p2.position).normalized;
                distance = Vector3.Distance(p1, p2.position);

                startLinePos = p1 - multipliyer * direction;

				multipliyer = p2.transform.localScale.x > 1 ? 0.78f : 0.5f;

                EndLinePos = p2.position + multipliyer * direction;
                dotObj1.position = startLinePos;
				if (startLevelNo <= level2)
				{
					// The end point is sent with level2 - 1, the previous point's level, together
					// with this point's position.
					PowerUpHandler.inst.SetDotPosition(EndLinePos,level2-1,transform.parent.position);
				}
				else Destroy(dotObj2.gameObject);
            }
        }

        if (level2 == 0)
        {
            // Level 0 has no earlier point, so its near dot is removed.
            Destroy(dotObj1.gameObject);
        }
    }
    void SetSecondDotPos(Vector2 pos, int lvl, Vector2 curPos)
    {
        if (level2 != lvl) return;
        dotObj2.position = pos;
    }
}
