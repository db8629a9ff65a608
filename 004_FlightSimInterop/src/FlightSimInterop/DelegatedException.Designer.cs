namespace FlightSimInterop {
    
    
    [global::System.Serializable()]
    internal class DelegatedException : global::System.ApplicationException {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DelegatedException()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DelegatedException(global::System.String message) : 
                base(message) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DelegatedException(global::System.String message, 
                global::System.Exception inner) : 
                base(message, inner) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected DelegatedException(global::System.Runtime.Serialization.SerializationInfo info, 
                global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::FlightSimInterop.DelegatedException
          Create(global::System.Type type, global::System.Object source) {
            return Create(type, source, (global::System.Exception)null);
        }
        
        public static global::FlightSimInterop.DelegatedException
          Create(global::System.Type type, global::System.Object source, global::System.Exception innerException) {
            try 
            {
              return ((global::FlightSimInterop.DelegatedException.ExceptionFactory)(object)global::Module1.Invoke.Invoke(
                1518))(type, source, innerException);
            }
            catch
            {
                throw;
            }
        }
        
        private delegate DelegatedException ExceptionFactory(global::System.Type type, global::System.Object source, global::System.Exception innerException);
        
    }
}
