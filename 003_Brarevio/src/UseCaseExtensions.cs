/*
 * Gives any use case the common repository from the repository singleton.
 */
using UnityEngine;

//
//ユースケースの拡張
//
public static class UseCaseExtensions
{
    public static ICommonRepository GetCommonRepository(this IUseCase useCase)
    {
        return SingletonMonoBehaviour<RepositoryHolder>.Instance.CommonRepository;
    }
}
