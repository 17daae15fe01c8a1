/*
 * Holds the shared enemy snake sprites and colours in a singleton component that the snake scripts
 * read through SnakeDesignSelection.inst. EnemySnakeColor and the CrossSnakeSprite arrays are
 * indexed by a design slot from 0 to 3. For the small and big designs, the slot instead picks
 * which array is indexed by a body part's number.
 */
using UnityEngine;
using System;

public class SnakeDesignSelection : Singleton <SnakeDesignSelection> {

	public SnakesDesign snakesDesign;
	public SnakesColor snakesColor;
}

[Serializable]
public class SnakesDesign {

	[SerializeField]
    public Sprite[] smallEnemySnake0, smallEnemySnake1, smallEnemySnake2, smallEnemySnake3,
                   bigEnemySnake0, bigEnemySnake1, bigEnemySnake2, bigEnemySnake3,
                   CrossSnakeSprite0, CrossSnakeSprite1, CrossSnakeSprite2;
}

[Serializable]
public class SnakesColor {

	[SerializeField]
	public Color[] EnemySnakeColor;
}
