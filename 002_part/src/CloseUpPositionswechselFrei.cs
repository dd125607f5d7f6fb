/*
 * A 4x4 swap puzzle. The first Action call selects a cell, and the second swaps its value with the
 * newly chosen cell. It then tests whether every row, every column and both diagonals sum to 10.
 */
using System;
using UnityEngine;

[Serializable]
public class CloseUpPositionswechselFrei : MonoBehaviour
{
	public MainGameScript MGS;
	public int[,] table;
	public int activeIndexX = -1;
	public int activeIndexY = -1;
	
	
	public virtual void Start()
	{
		MGS = (MainGameScript) GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		// Each row i starts as 1,2,3,4 (sum 10), while column j holds four copies of j+1, so the
		// start state fails the column check.
		this.table = new int[4,4];
		for(int j = 0;j < 4;j++)
		{
			for(int i = 0;i < 4;i++)
			{
				table[i,j] = j+1;
			}
		}
	}
	
	public virtual void Update(){}
	
	public virtual void Action(int indexX, int indexY)
	{
		if(this.activeIndexX > -1)
		{
			int tempVal = this.table[activeIndexX, activeIndexY];
			this.table[activeIndexX, activeIndexY] = this.table[indexX, indexY];
			this.table[indexX, indexY] = tempVal;
			
			// Selection is cleared after each swap; picking the same cell twice swaps it with
			// itself.
			this.activeIndexX = -1;
			this.activeIndexY = -1;
			if(this.checkForResult()==true)
			{
				print("Sieg!");
			}
		}
		else
		{
			this.activeIndexX = indexX;
			this.activeIndexY = indexY;
		}
	}
	
	public virtual bool checkForResult()
	{
		int sum = 0;
		for(int i=0; i<4; i++)
		{
			sum=0;
			for(int j=0; j<4; j++)
			{
				sum += table[i,j];
			}	
			if (sum!=10)
			{
				return false;
			}
		}
		sum=0;
		for(int i=0; i<4; i++)
		{
			sum=0;
			for(int j=0; j<4; j++)
			{
				sum += table[j,i];
			}	
			if (sum!=10)
			{
				return false;
			}
		}
		sum=0;
		for(int j=0; j<4; j++)
		{
			sum += table[j,j];
		}
		if (sum!=10)
		{
			return false;
		}
		sum=0;
		for(int i=0; i<4; i++)
		{
			sum += table[i,3-i];
		}
		if (sum!=10)
		{
			return false;
		}
		return true;
	}
}
