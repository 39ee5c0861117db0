/*
 * Hands atlas pieces to slide buttons and can cut atlas textures into grids of pieces. Start binds
 * buttons 29 through 44 of the scene's SlideButtonManager to the first sixteen pieces of tc[0].
 * Setting forceUpdate reruns that binding once on the next frame.
 */
using UnityEngine;

public class AtlasButtons : MonoBehaviour
{
	
	public bool forceUpdate;
	
	public SourceTex[] source;
	public TexCanvas[] tc;
	public SlideButtonManager smb;
	
	void Awake()
	{
	}
	
	void Start()
	{
		smb = GameObject.Find("ButtonManager").GetComponent<SlideButtonManager>();
		smb.slideButtons[29].image = tc[0].piece[0];
		smb.slideButtons[30].image = tc[0].piece[1];
		smb.slideButtons[31].image = tc[0].piece[2];
		smb.slideButtons[32].image = tc[0].piece[3];
		smb.slideButtons[33].image = tc[0].piece[4];
		smb.slideButtons[34].image = tc[0].piece[5];
		smb.slideButtons[35].image = tc[0].piece[6];
		smb.slideButtons[36].image = tc[0].piece[7];
		smb.slideButtons[37].image = tc[0].piece[8];
		smb.slideButtons[38].image = tc[0].piece[9];
		smb.slideButtons[39].image = tc[0].piece[10];
		smb.slideButtons[40].image = tc[0].piece[11];
		smb.slideButtons[41].image = tc[0].piece[12];
		smb.slideButtons[42].image = tc[0].piece[13];
		smb.slideButtons[43].image = tc[0].piece[14];
		smb.slideButtons[44].image = tc[0].piece[15];
	}

	void Update()
	{
		if(forceUpdate)
		{
			forceUpdate = false;
			Start();
		}
	}
	
	/// <summary>
	/// Replaces tc with one grid per source, with pieces stored row by row from the top at index
	/// row*xElements+column. Piece size uses integer division, so leftover edge pixels are dropped;
	/// GetPixels needs a CPU-readable source.
	/// </summary>
	private void SliceSourceTextures()
	{
		tc = new TexCanvas[source.Length];
		
		for(int i = 0;i<source.Length;i++)
		{
			int fullSizeX = source[i].tex.width;
			int fullSizeY = source[i].tex.height;
			
			tc[i] = new TexCanvas();
			tc[i].piece = new Texture2D[source[i].xElements*source[i].yElements];
			
			for(int column = 0;column<source[i].xElements;column++)
				for(int row = 0;row<source[i].yElements;row++)
				{
					
					int pieceX = fullSizeX/source[i].xElements;int pieceY = fullSizeY/source[i].yElements;
					tc[i].piece[row*source[i].xElements+column] = new Texture2D(pieceX,pieceY);
					// Texture rows count from the bottom, so row 0 reads the top strip: a 256-high
					// source split into 4 rows reads row 0 from y 192.
					Color[] cols = source[i].tex.GetPixels(column*pieceX,fullSizeY-(1+row)*pieceY,pieceX,pieceY);
					
					tc[i].piece[row*source[i].xElements+column].SetPixels(0,0,pieceX,pieceY,cols);
					tc[i].piece[row*source[i].xElements+column].filterMode = FilterMode.Point;
					tc[i].piece[row*source[i].xElements+column].Apply();
				}
			
			source[i].tex = null;
		}
	}
	
}

[System.Serializable] public class TexCanvas
{
	public Texture2D[] piece;
}

[System.Serializable] public class SourceTex
{
	public int xElements;public int yElements;
	
	public Texture2D tex;
}
