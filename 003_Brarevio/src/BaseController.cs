/*
 * Abstract MonoBehaviour base giving each controller a typed repository and the shared common
 * repository from the holder singleton.
 */
using UnityEngine;

public abstract class BaseController<T> : MonoBehaviour, IController where T : IRepository
{
  protected ICommonRepository CommonRepository => SingletonMonoBehaviour<RepositoryHolder>.Instance.CommonRepository;

  protected abstract T Repository { get; }
}
