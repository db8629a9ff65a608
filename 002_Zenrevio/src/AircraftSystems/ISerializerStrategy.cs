namespace AircraftSystems {
    [System.CodeDom.Compiler.GeneratedCode("simple-json", "1.0.0")]
    internal interface ISerializerStrategy {
        bool TrySerialize(object input, out object output);
        object Deserialize(object value, System.Type type);
    }
}
