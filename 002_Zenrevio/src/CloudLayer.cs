/*
 * Builds a square grid of float cloud intensities and calls Update once the grid is filled. One
 * constructor builds the grid from a cloud collection and a given origin, extent and scale. The
 * other resamples a prerendered byte image into the grid with bilinear interpolation. The grid
 * holds GridSize cells per side, 2000 with the default 100 tiles of 20. The virtual PickColor
 * supplies a colour for an intensity, and the radius properties scale fixed base sizes by Scale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

internal partial class CloudLayer : IDisposable
{
	public ushort Sync;

	public double Heading;

	private bool isReady;

	public static int TileSize = 20;

	public static int TileCount = 100;

	/// <summary>
	/// Static initializers run in textual order, so this is computed once from the default
	/// TileCount and TileSize; assigning either of them later does not change GridSize or resize
	/// the grid.
	/// </summary>
	public static int GridSize = TileCount * TileSize;

	private float[,] intensities;

	private readonly Random random = new Random();

	public double Latitude;

	public double Longitude;

	private readonly IntensityMap map = new IntensityMap(GridSize, BaseWidget.MapScale);

	public IntensityMap Map
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return map;
		}
	}

	public bool IsReady
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return isReady;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected set
		{
			isReady = value;
		}
	}

	/// <summary>
	/// Each radius is a fixed base multiplied by Scale; for example, a Scale of 0.5 gives 50, 70,
	/// 95 and 125 for small, medium, large and huge.
	/// </summary>
	private float RadiusSmall
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return 100f * Scale;
		}
	}

	private float RadiusMedium
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return 140f * Scale;
		}
	}

	private float RadiusLarge
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return 190f * Scale;
		}
	}

	private float RadiusHuge
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return 250f * Scale;
		}
	}

	/// <summary>
	/// Stores position and sync, fills the grid from the clouds, then calls Update, so Update
	/// always sees a filled grid.
	/// </summary>
	public CloudLayer(double latitude, double longitude, IEnumerable<Cloud> clouds, double originX, double originY, double extentX, double extentY, double scale, ushort sync = 0)
	{
		Latitude = latitude;
		Longitude = longitude;
		Sync = sync;
		BuildIntensities(clouds, originX, originY, extentX, extentY, scale);
		Update();
	}

	public CloudLayer(PrerenderedCloudIntensity image)
	{
		Latitude = image.lat;
		Longitude = image.lon;
		Sync = image.sync;
		intensities = new float[GridSize, GridSize];
		Heading = image.trueHeading;
		int padding = 0;
		int topRow = GridSize - 1;
		// With an empty image, every intensity stays zero, but Update still runs so the layer is
		// finished the same way as in the normal path.
		if (image.data.Length == 0 || image.width == 0 || image.height == 0)
		{
			Update();
			return;
		}
		// Spreads GridSize columns over width-1 source intervals so that x+1 stays inside the row;
		// for example, width 501 gives a step of 0.25, and column 1999 maps to 499.75, which reads
		// pixels 499 and 500.
		double columnStep = (-1.0 + (double)image.width) / (double)GridSize;
		double rowStep;
		// For a wider image, only GridSize-padding rows are filled to keep the aspect ratio; for
		// example, 2000x1000 gives padding 1000 and topRow 999. Grid rows 1000 and up stay zero. A
		// taller image gives padding 0.
		if (image.width != image.height)
		{
			double aspect = (double)image.width / (double)image.height;
			padding = Math.Max(0, GridSize - (int)((double)GridSize / aspect));
			topRow -= padding;
			rowStep = (-1.0 + (double)image.height) / (double)(GridSize - padding);
		}
		else
		{
			rowStep = (-1.0 + (double)image.height) / (double)GridSize;
		}
		int firstRow = 0;
		int rowCount = GridSize - padding;
		for (int row = firstRow; row < rowCount; row++)
		{
			double sourceY = (double)row * rowStep;
			int y = (int)sourceY;
			double fractionY = sourceY - (double)y;
			int firstColumn = 0;
			int columnCount = GridSize;
			for (int column = firstColumn; column < columnCount; column++)
			{
				double sourceX = (double)column * columnStep;
				int x = (int)sourceX;
				double fractionX = sourceX - (double)x;
				int index = x + y * image.width;
				byte topLeft = image.data[index];
				byte topRight = image.data[index + 1];
				byte bottomLeft = image.data[index + image.width];
				byte bottomRight = image.data[index + image.width + 1];
				// Bilinear blend of the four neighbours; for example, fractionX 0.25 and fractionY
				// 0 give 0.75*topLeft + 0.25*topRight. Writing to topRow-row flips the image
				// vertically.
				intensities[column, topRow - row] = (float)((1.0 - fractionY) * ((1.0 - fractionX) * (double)topLeft + fractionX * (double)topRight) + fractionY * ((1.0 - fractionX) * (double)bottomLeft + fractionX * (double)bottomRight));
			}
		}
		Update();
	}

	/// <summary>
	/// The base version ignores the intensity and returns red.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual Color PickColor(float intensity)
	{
		return Color.Red;
	}
}
