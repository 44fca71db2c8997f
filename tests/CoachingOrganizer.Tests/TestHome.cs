using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CoachingOrganizer.Tests
{
    /// <summary>
    /// Points HOME, the Personal folder where DbManager keeps coaching.db, at a fresh folder.
    /// </summary>
    public static class TestHome
    {
        public static string Fresh()
        {
            var path = Path.Combine(Path.GetTempPath(), "coaching-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            Environment.SetEnvironmentVariable("HOME", path);
            return path;
        }
    }
}
