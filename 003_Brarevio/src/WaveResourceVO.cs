/*
 * Serializable amounts of blue, red, green and white resource for one wave. The amounts are copied
 * from a WaveResource or given directly, and a switch reads or writes them by colour.
 */
using System;

[Serializable]
public class WaveResourceVO : IVO
{
    public int blueResource;
    public int redResource;
    public int greenResource;
    public int whiteResource;
    /// <summary>
    /// Copies the four integer amounts, so later changes to the WaveResource do not reach this
    /// object.
    /// </summary>
    public WaveResourceVO(WaveResource waveResource)
    {
        this.blueResource = waveResource.blueResource;
        this.redResource = waveResource.redResource;
        this.greenResource = waveResource.greenResource;
        this.whiteResource = waveResource.whiteResource;
    }

    public WaveResourceVO(int blueResource, int redResource, int greenResource, int whiteResource)
    {
        this.blueResource = blueResource;
        this.redResource = redResource;
        this.greenResource = greenResource;
        this.whiteResource = whiteResource;
    }

    public int GetResource(ResourceType type)
    {
        switch(type)
        {
            case ResourceType.Blue:
                return blueResource;
            case ResourceType.Red:
                return redResource;
            case ResourceType.Green:
                return greenResource;
            case ResourceType.White:
                return whiteResource;
        }

        // An unmatched colour reads as the blue amount.
        return blueResource;
    }

    public void SetResource(ResourceType type, int value)
    {
        // An unmatched colour changes nothing.
        switch (type)
        {
            case ResourceType.Blue:
                blueResource = value;
                break;
            case ResourceType.Red:
                redResource = value;
                break;
            case ResourceType.Green:
                greenResource = value;
                break;
            case ResourceType.White:
                whiteResource = value;
                break;
        }
    }
}
