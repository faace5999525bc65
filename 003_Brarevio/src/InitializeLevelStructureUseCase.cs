/*
 * Provides a LoadStructure step whose body is empty, so calling it changes nothing.
 */
using UnityEngine;

public class InitializeLevelStructureUseCase : ILevelUseCase
{
    public void LoadStructure()
    {
    }
}
