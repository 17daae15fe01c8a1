/*
 * Maps a snake number to its trail colour and prefab by array index, and a number outside either
 * array throws IndexOutOfRangeException.
 */
using UnityEngine;

public class SnakesSelectionMap : MonoBehaviour
{
    [SerializeField]
    private Color[] snakeColors;
    [SerializeField] private GameObject[] snakePrefabs;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public Color GetTrailClolor(int snkaeNum)
    {
        return snakeColors[snkaeNum];
    }

    public GameObject SelectSnake(int snakeNum)
    {
        return snakePrefabs[snakeNum];
    }
}
