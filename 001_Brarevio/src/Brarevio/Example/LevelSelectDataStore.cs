/*
 * Level-select data type held by the controller and view; it declares no members.
 */
using UniRx;

namespace Brarevio.Example
{
    public class LevelSelectDataStore
    {
    }
}
