/*
 * Specializes EnumComponent to the Language enum, adding no members of its own.
 */
using Brarevio.Framework;

namespace MelroBex
{
    public class LanguageComponent : EnumComponent<Language>
    {
        public LanguageComponent() : base()
        {

        }
    }
}
