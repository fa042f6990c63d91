using System.Collections.Generic;

namespace GARTARO.C1.IdentityManagement
{
    /// <summary>
    /// What a token request asks for: extra query parameters and scopes. Each With method adds to
    /// these parameters and returns them, so calls chain.
    /// </summary>
    public class TokenParameters
    {
        private readonly Dictionary<string, string> m_extraQueryParameters = new Dictionary<string, string>();

        public IReadOnlyDictionary<string, string> ExtraQueryParameters => m_extraQueryParameters;
        public string[] Scopes { get; private set; } = new string[0];

        public TokenParameters WithExtraQueryParameters(IDictionary<string, string> argParameters)
        {
            foreach (var parameter in argParameters)
            {
                m_extraQueryParameters[parameter.Key] = parameter.Value;
            }
            return this;
        }

        public TokenParameters WithExtraQueryParameter(KeyValuePair<string, string> argParameter)
        {
            m_extraQueryParameters[argParameter.Key] = argParameter.Value;
            return this;
        }

        public TokenParameters WithScopes(string[] argScopes)
        {
            Scopes = argScopes;
            return this;
        }
    }
}
