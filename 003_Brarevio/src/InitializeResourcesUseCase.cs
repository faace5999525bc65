/*
 * Keeps the level view's three resource readouts in step with the level data. When a colour's base
 * resource changes, or the unit collection changes size, each shown value is recomputed from the
 * base and the placed units' resource types. UpdateBaseResource rebuilds the base from per-wave
 * resources up to the current wave, plus any endless initial resource. It runs on each wave number
 * change and once at the end of Initialize. All subscriptions live as long as the resource view's
 * game object.
 */
using System.Collections.Generic;
using UniRx;
using System.Linq;

public class InitializeResourcesUseCase : ILevelUseCase
{
    private ILevelRepository repository;
    private ResourcesVO resourcesVO;
    private ResourcesView resourcesView;
    public void Initialize()
    {
        repository = this.GetLevelRepository();
        resourcesVO = repository.ResourcesVO;
        resourcesView = this.GetView().resourceView;
        
        // Each colour gets its own subscription, so a base change for one colour rewrites only
        // that colour's text.
        resourcesVO.blueResource.BaseResource.Subscribe(resource =>
        {
            var currentResource =
                resourcesVO.GetCurrentResource(ResourceType.Blue, repository.UnitsVO.GetUnitsResourceTypes());
            resourcesView.blueView.SetText(currentResource.ToString());
        }).AddTo(resourcesView.gameObject);
        
        resourcesVO.redResource.BaseResource.Subscribe(resource =>
        {
            var currentResource =
                resourcesVO.GetCurrentResource(ResourceType.Red, repository.UnitsVO.GetUnitsResourceTypes());
            resourcesView.redView.SetText(currentResource.ToString());
        }).AddTo(resourcesView.gameObject);

        resourcesVO.greenResource.BaseResource.Subscribe(resource =>
        {
            var currentResource =
                resourcesVO.GetCurrentResource(ResourceType.Green, repository.UnitsVO.GetUnitsResourceTypes());
            resourcesView.greenView.SetText(currentResource.ToString());
        }).AddTo(resourcesView.gameObject);

        // Adding or removing a unit can change all three colours at once, so every readout is
        // refreshed here.
        repository.UnitsVO.GetReactiveCollection().ObserveCountChanged().Subscribe(_ =>
        {
            var cBlue = resourcesVO.GetCurrentResource(ResourceType.Blue, repository.UnitsVO.GetUnitsResourceTypes());
            resourcesView.blueView.SetText(cBlue.ToString());
            
            var cRed = resourcesVO.GetCurrentResource(ResourceType.Red, repository.UnitsVO.GetUnitsResourceTypes());
            resourcesView.redView.SetText(cRed.ToString());

            var cGreen = resourcesVO.GetCurrentResource(ResourceType.Green, repository.UnitsVO.GetUnitsResourceTypes());
            resourcesView.greenView.SetText(cGreen.ToString());

        }).AddTo(resourcesView.gameObject);

        repository.LevelDataVO.waveNumber.Subscribe(_ =>
        {
            UpdateBaseResource();
        }).AddTo(resourcesView.gameObject);

        // Called directly as well, so the base resource is set before Initialize returns.
        UpdateBaseResource();
    }

    private void UpdateBaseResource()
    {
        var originWaves = repository.LevelDataVO.OriginalWaves.ToList();
        var totalWaveNum = repository.LevelDataVO.waveNumber.Value;
        // Requires at least one original wave, because the wave count is a divisor. The loop
        // appends times + 1 copies, so the list always holds more than totalWaveNum entries.
        var times = totalWaveNum / originWaves.Count;
        var waves = new List<WaveVO>();
        for (int i = 0; i < times + 1; i++)
        {
            waves.AddRange(originWaves);
        }
        
        // Take(totalWaveNum + 1) includes the current wave, counting from 0. Example: with 3
        // original waves and waveNumber 7, times is 2 and the list holds 9 waves. The sum covers
        // waves 0,1,2,0,1,2,0,1 of the original set.
        var blueResource = waves.Select(w => w.WaveResourceVO).Take(totalWaveNum + 1).Select(r => r.GetResource(ResourceType.Blue)).Sum();
        var redResource = waves.Select(w => w.WaveResourceVO).Take(totalWaveNum + 1).Select(r => r.GetResource(ResourceType.Red)).Sum();
        var greenResource = waves.Select(w => w.WaveResourceVO).Take(totalWaveNum + 1).Select(r => r.GetResource(ResourceType.Green)).Sum();

        var initialresource = repository.LevelDataVO.EndlessInitialResourceVO;
        
        // When the level data has no endless initial resource, the totals come from the waves
        // alone.
        if (repository.LevelDataVO.EndlessInitialResourceVO != null)
        {
            blueResource += initialresource.GetResource(ResourceType.Blue);
            redResource += initialresource.GetResource(ResourceType.Red);
            greenResource += initialresource.GetResource(ResourceType.Green);
        }

        repository.ResourcesVO.SetBaseResource(blueResource, redResource, greenResource);
    }
}
