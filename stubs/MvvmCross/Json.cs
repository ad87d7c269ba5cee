// Stand-in for MvvmCross 5 (not served here): the Json plugin (a text serializer on Json.NET).
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;

namespace MvvmCross.Plugins.Json
{
    public class MvxJsonConverter : IMvxTextSerializer
    {
        public T DeserializeObject<T>(string inputText) => JsonConvert.DeserializeObject<T>(inputText);

        public string SerializeObject(object toSerialise) => JsonConvert.SerializeObject(toSerialise);
    }

    public class PluginLoader : MvvmCross.Platform.Plugins.IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
            Mvx.RegisterSingleton<IMvxTextSerializer>(new MvxJsonConverter());
        }
    }
}
