<%@ WebService Language="C#" Class="OnTimeStub.FeatureService" %>
