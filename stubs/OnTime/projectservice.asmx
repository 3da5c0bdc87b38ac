<%@ WebService Language="C#" Class="OnTimeStub.ProjectService" %>
