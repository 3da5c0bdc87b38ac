<%@ WebService Language="C#" Class="OnTimeStub.IncidentService" %>
