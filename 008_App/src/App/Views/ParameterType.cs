/*
 * Says where a request parameter goes: cookie, GetOrPost value, URL segment, header, body, or
 * query string with or without encoding.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum ParameterType {
        
        Cookie = 0,
        
        GetOrPost = 1,
        
        UrlSegment = 2,
        
        HttpHeader = 3,
        
        RequestBody = 4,
        
        QueryString = 5,
        
        QueryStringWithoutEncode = 6,
    }
}
