using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AnimalsTests
{
    [Fact]
    public void RandomAnimalSkipsThePanelsAndTheUsedOnesAndNamesFindTheirAnimal()
    {
        Animals animals = ScriptableObject.CreateInstance<Animals>();
        animals.animals = new[] { "cow", "pig", "sheep", "bull" }.Select(n => new Animal { name = n }).ToList();

        for (int i = 0; i < 50; i++)
        {
            // "bull" holds "bu", but only whole names in the list count as used.
            Assert.Equal("bull", animals.retRandomAnimal("cow", "pig sheep bu ").name);
        }
        Assert.Same(animals.animals[2], animals.retAnimalWithName("sheep"));
        Assert.Null(animals.retAnimalWithName("horse"));
    }
}
