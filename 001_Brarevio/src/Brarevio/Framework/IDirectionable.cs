/*
 * Exposes a read-write Direction value, one of four facings.
 */
namespace Brarevio.Framework
{
    public interface IDirectionable
    {
        Direction Direction { get; set; }
    }
}
