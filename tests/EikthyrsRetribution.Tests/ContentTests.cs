using System.Collections.Generic;
using System.Linq;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using UnityEngine;
using Xunit;

namespace EikthyrsRetribution.Tests
{
    public class ContentTests
    {
        private static IEnumerable<string> ItemNames => Host.Items.Items.Select(x => x.ItemPrefab.name);

        [Fact]
        public void LoadingThePluginRegistersItsContentFromTheFourBundles()
        {
            Assert.Equal(11, Host.Items.Items.Count);
            Assert.Equal(9, Host.Items.Recipes.Count);
            Assert.Single(Host.Items.ItemConversions);
            Assert.Equal(2, Host.Items.StatusEffects.Count);
            Assert.All(Host.Items.StatusEffects, x => Assert.NotNull(x.StatusEffect.m_icon));
            Assert.Single(LocalizationManager.Instance.Localizations);
        }
    }
}
