/*
 * Gives an enemy snake one of four enemy designs and its matching colour. Start picks a design
 * slot with GetIndex, whose range of slots widens with the player's level. It tints every eye
 * sprite with that slot's colour and every shine sprite with the same colour at 0.35 alpha. For an
 * object tagged B or S, it then loads each body sprite from the slot's big or small design array,
 * using the renderer object's name as the index.
 */
using UnityEngine;
using System;

public class SetSnakeSpriteAndColor : MonoBehaviour 
{
    [SerializeField]
    public SpriteRenderer[] snakeSprite, snakeEyesSprite, shaineSprite;

    private int no, newNo;

    private int snakeIndex;

    private Color _color;

    private int temp;

    private void OnEnable ()
    {
    }

    private void Start () 
    {
        // Starting at -1 means the first draw in GetIndex can never match the previous slot.
        no = -1;
        SetSnakeSprite ();
    }

    private void SetSnakeSprite ()
    {
        snakeIndex = GetIndex ();
        _color = SnakeDesignSelection.inst.snakesColor.EnemySnakeColor [snakeIndex];
        
        foreach (var sprite in snakeEyesSprite) {
            sprite.color = _color;
        }

        foreach (var sprite in shaineSprite) {
            sprite.color = new Color (_color.r, _color.g, _color.b, 0.35f);
        }

        // Objects tagged anything other than B or S keep their body sprites and receive only the
        // colours.
        if (transform.CompareTag ("B")) 
        {
            for (int i = 0; i < snakeSprite.Length; i++) 
            {
                // A renderer named 3, for example, takes element 3 of the chosen array, so every
                // body renderer name must be an integer within that array.
                temp = int.Parse (snakeSprite [i].name);
                switch (snakeIndex) 
                {
                    case 0:
                        snakeSprite [i].sprite = SnakeDesignSelection.inst.snakesDesign.bigEnemySnake0 [temp];
                        break;
                    case 1:
                        snakeSprite [i].sprite = SnakeDesignSelection.inst.snakesDesign.bigEnemySnake1 [temp];
                        break;
                    case 2:
                        snakeSprite [i].sprite = SnakeDesignSelection.inst.snakesDesign.bigEnemySnake2 [temp];
                        break;
                    case 3:
                        snakeSprite [i].sprite = SnakeDesignSelection.inst.snakesDesign.bigEnemySnake3 [temp];
                        break;
                }
            }
        } else if (transform.CompareTag ("S")) {
            for (int i = 0; i < snakeSprite.Length; i++) 
            {
                temp = int.Parse (snakeSprite [i].name);
                switch (snakeIndex) 
                {
                    case 0:
                        snakeSprite [i].sprite = SnakeDesignSelection.inst.snakesDesign.smallEnemySnake0 [temp];
                        break;
                    case 1:
                        snakeSprite [i].sprite = SnakeDesignSelection.inst.snakesDesign.smallEnemySnake1 [temp];
                        break;
                    case 2:
                        snakeSprite [i].sprite = SnakeDesignSelection.inst.snakesDesign.smallEnemySnake2 [temp];
                        break;
                    case 3:
                        snakeSprite [i].sprite = SnakeDesignSelection.inst.snakesDesign.smallEnemySnake3 [temp];
                        break;
                }
            }
        }
    }

    public int GetIndex ()
    {
        // Up to level 10, Range(0, 1) returns only 0. Up to 20 it gives 0 or 1, up to 30 it gives
        // 0 to 2, and up to 40 it gives 0 to 3.
        if (PlayerController.inst.LevelNumber <= 10) {
            return UnityEngine.Random.Range (0, 1);
        } else if (PlayerController.inst.LevelNumber <= 20) {
            return UnityEngine.Random.Range (0, 2);
        } else if (PlayerController.inst.LevelNumber <= 30) {
            return UnityEngine.Random.Range (0, 3);
        } else if (PlayerController.inst.LevelNumber <= 40) {
            return UnityEngine.Random.Range (0, 4);
        }
        
        // Above level 40, the draw repeats until it differs from the last slot this instance
        // returned, so the same slot never comes twice in a row. The loop ends because four slots
        // exist.
        do {
            newNo = UnityEngine.Random.Range (0, 4);
        } while (no == newNo);

        no = newNo;
        return newNo;
    }
}
